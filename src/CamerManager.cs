using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>
/// The game's cameras: the UI camera, the scene camera, its fade, and the cameras that render
/// models (the UISnake layer) into textures for the screens.
/// </summary>
public class CamerManager : Singleton<CamerManager>
{
    public Camera UICamera;
    public Camera SceneCamera;
    public CameraEffect SceneEffectManager = new CameraEffect();

    private readonly Dictionary<int, Camera> mRenderCameras = new Dictionary<int, Camera>();

    public bool IsPointInCamera(Vector3 point)
    {
        if (SceneCamera == null)
        {
            return false;
        }
        Vector3 view = SceneCamera.WorldToViewportPoint(point);
        return view.z > 0 && view.x >= 0 && view.x <= 1 && view.y >= 0 && view.y <= 1;
    }

    private Camera SetRenderCamera(int index, string layer, float fieldOfView, Vector3 position, Vector3 rotation, CameraClearFlags clearFlags, int depth)
    {
        Camera camera;
        if (!mRenderCameras.TryGetValue(index, out camera) || camera == null)
        {
            GameObject go = new GameObject("RenderTextureCamera" + index);
            Object.DontDestroyOnLoad(go);
            camera = go.AddComponent<Camera>();
            camera.targetTexture = new RenderTexture(512, 512, 24);
            mRenderCameras[index] = camera;
        }
        camera.cullingMask = 1 << LayerMask.NameToLayer(layer);
        camera.fieldOfView = fieldOfView;
        camera.transform.position = position;
        camera.transform.eulerAngles = rotation;
        camera.clearFlags = clearFlags;
        camera.depth = depth;
        return camera;
    }

    /// <summary>
    /// A texture that the camera of this index keeps rendering the layer into.
    /// </summary>
    public Texture GetTexture(int index, string layer, float fieldOfView, Vector3 position, Vector3 rotation, CameraClearFlags clearFlags, int depth = 0)
    {
        Camera camera = SetRenderCamera(index, layer, fieldOfView, position, rotation, clearFlags, depth);
        camera.enabled = true;
        return camera.targetTexture;
    }

    /// <summary>
    /// A still copy of what the camera of this index renders of the layer now.
    /// </summary>
    public Texture CaptureScreen(int index, string layer, float fieldOfView, Vector3 position, Vector3 rotation, CameraClearFlags clearFlags, int depth = 0)
    {
        Camera camera = SetRenderCamera(index, layer, fieldOfView, position, rotation, clearFlags, depth);
        RenderTexture target = camera.targetTexture;
        camera.Render();
        camera.enabled = false;
        RenderTexture active = RenderTexture.active;
        RenderTexture.active = target;
        Texture2D shot = new Texture2D(target.width, target.height);
        shot.ReadPixels(new Rect(0, 0, target.width, target.height), 0, 0);
        shot.Apply();
        RenderTexture.active = active;
        return shot;
    }

    /// <summary>
    /// Turns the render-texture cameras back on after captures.
    /// </summary>
    public void OpenmRenderTextureCamera()
    {
        foreach (Camera camera in mRenderCameras.Values)
        {
            if (camera != null)
            {
                camera.enabled = true;
            }
        }
    }
}
