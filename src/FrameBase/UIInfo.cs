using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// What UIManager keeps of a requested screen; m_ViewBaseProxy is null until it has loaded.
    /// </summary>
    public class UIInfo
    {
        public UI_SkinID m_SkinID;
        public BaseViewProxy m_ViewBaseProxy;
        public GameObject m_GameObject;
        public UIAnchorType m_Anchor;
        public bool m_IsPop;
        public bool m_IsLater;
        public bool m_Closed;
        public UIManager.UILoadOverDelegate m_CallBack;
    }
}
