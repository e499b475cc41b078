//生成特效材质的renderQueue

using UnityEngine;

[ExecuteInEditMode]
public class UIEffectQueue : MonoBehaviour {

    GameObject mBaseWidget;
	
	/// <summary>
	/// The setter needs a non-null object, because GetComponent is called on it directly. When the
	/// object has no UIWidget, the error is logged and Update skips the render queue step.
	/// </summary>
	public GameObject basewidget
    {
        get
        {
            return mBaseWidget;
        }
        set
        {
            mBaseWidget = value;
            widget = mBaseWidget.GetComponent<UIWidget>();
            if (widget == null)
            {
                GameDebug.GameLogError(gameObject.name + " widget is null!");
            }
            render = GetComponent<Renderer>();
        }
    }

    /// <summary>
    /// Added to the widget's draw call queue, so a draw call queue of 3000 and an offset of 1 give
    /// 3001.
    /// </summary>
    public int rendererOffset = 0;
    public bool runOnce = false;

    UIWidget widget = null;
    Renderer render = null;
    public UIPanel panel;

    public UIPanel basepanel
    {
        get
        {
            return panel;
        }
        set
        {
            panel = value;
        }
    }
	
	void Update ()
    {
        if ((widget != null) && (widget.drawCall != null) && (render != null))
        {
            int renderQueue = widget.drawCall.renderQueue + rendererOffset;
            // A sum of zero or less is not written, and the material keeps its old queue.
            if (renderQueue > 0)
            {              
                render.sharedMaterial.renderQueue = renderQueue;
            }
        }

        // This check follows the queue step and comes before clipping, so both still run in the
        // frame that turns the component off.
        if (runOnce == true)
        {
            this.enabled = false;
        }

        if ((panel != null) && (render != null))
        {
            UpdateClip(panel);
        }
	}

    /// <summary>
    /// Does nothing when there is no UI camera. It walks from the given panel up through
    /// parentPanel, and for each panel that clips it sends that panel's viewport rectangle to the
    /// material. The rectangle is stored as a center and half sizes.
    /// </summary>
    void UpdateClip(UIPanel panel)
    {
		Camera cam = UICamera.mainCamera;
		if (cam == null) return;
		
		UIPanel myPanel = panel;
        Vector4 clipRange = CommonUtil.V4Zero;
		Vector3[] corners = panel.worldCorners;
		Vector3 v0 = cam.WorldToViewportPoint(corners[0]);
		Vector3 v2 = cam.WorldToViewportPoint(corners[2]);
		Vector3 center = Vector3.Lerp(v0, v2, 0.5f);
        int maxClipCount = 0;

        for (; myPanel != null; myPanel = myPanel.parentPanel)
        {
            if (myPanel.hasClipping)
            {
                float angle = 0f;
                corners = myPanel.worldCorners;
                Vector3 myV0 = cam.WorldToViewportPoint(corners[0]);
                Vector3 myV2 = cam.WorldToViewportPoint(corners[2]);
                Vector3 v1 = Vector3.Lerp(myV0, myV2, 0.5f);

                // For the starting panel the center is its own; for a parent, subtracting center -
                // v1 below gives clipRange.x = v1.x, so the center becomes the clipping panel's.
                clipRange.x = center.x;
                clipRange.y = center.y;
                clipRange.z = (myV2.x - myV0.x) / 2;
                clipRange.w = (myV2.y - myV0.y) / 2;


                if (myPanel != panel)
                {
                    Vector3 offset = center - v1;
                    clipRange.x -= offset.x;
                    clipRange.y -= offset.y;

                    Vector3 pr = panel.cachedTransform.rotation.eulerAngles;
                    Vector3 cr = myPanel.cachedTransform.rotation.eulerAngles;
                    Vector3 diff = cr - pr;
                    diff.x = NGUIMath.WrapAngle(diff.x);
                    diff.y = NGUIMath.WrapAngle(diff.y);
                    diff.z = NGUIMath.WrapAngle(diff.z);

                    if (Mathf.Abs(diff.x) > 0.001f || Mathf.Abs(diff.y) > 0.001f)
                    {
                        Debug.LogWarning("Panel can only be clipped properly if X and Y rotation is left at 0", panel);
                    }
                    // Only the Z rotation difference is used; X or Y differences above 0.001 only
                    // log a warning.
                    angle = diff.z;
                }
                
                Vector2 clipSoftness = myPanel.clipSoftness;
                Vector2 sf =CommonUtil.V2Zero;
                // 1000 is used when a softness is zero. Otherwise the value is the starting
                // panel's base clip size over the softness, so a width of 400 and a softness of 20
                // give 20.
                sf.x = 1000;
                sf.y = 1000;
                if(clipSoftness.x > 0)
                {
                    sf.x = panel.baseClipRegion.z / clipSoftness.x;
                }
                if(clipSoftness.y > 0)
                {
                    sf.y = panel.baseClipRegion.w / clipSoftness.y;
                }
                SetClipping(render.material, maxClipCount, clipRange, sf, angle);
                ++maxClipCount;
            }
        }
    }

    /// <summary>
    /// Turns center and half size into a scale and offset: with a center of 0.5 and a half width of
    /// 0.25, cs.x = -2 and cs.z = 4. A point at 0.75 then maps to 0.75 * 4 - 2 = 1, the edge.
    /// </summary>
    void SetClipping(Material material, int index, Vector4 cr, Vector2 soft, float angle)
    {
        // The angle goes from degrees to radians with its sign flipped, and only its sine and
        // cosine go into _ClipArgs0.
        angle *= -Mathf.Deg2Rad;
        Vector4 cs = CommonUtil.V4Zero;
        cs.x = -cr.x / cr.z;
        cs.y = -cr.y / cr.w;
        cs.z = 1f / cr.z;
        cs.w = 1f / cr.w;

        material.SetVector("_ClipRange0", cs);

        cs.x = soft.x;
        cs.y = soft.y;
        cs.z = Mathf.Sin(angle);
        cs.w = Mathf.Cos(angle);
        material.SetVector("_ClipArgs0", cs);

    }  
}
