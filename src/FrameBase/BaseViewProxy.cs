using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// A screen's logic over its view; UIManager creates it and calls OnInit with the loaded object.
    /// </summary>
    public class BaseViewProxy : UnityEngine.Object
    {
        public BaseScriptView mView;

        public virtual void OnInit(GameObject obj)
        {
        }

        public virtual void OnInitData(object obj)
        {
        }

        public virtual void OnOpen()
        {
            if (mView != null)
            {
                mView.Open();
            }
        }

        public virtual void OnClose()
        {
            if (mView != null)
            {
                mView.Close();
            }
        }

        public virtual void OnDestroy()
        {
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }
        }
    }
}
