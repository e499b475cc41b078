/*
 * Each requested skin id gets one UIInfo in mUIs, recorded before its prefab loads asynchronously.
 * OnUILoaded then attaches the prefab under its anchor, creates the proxy T, makes the screen
 * current when isLater, and runs the callbacks gathered meanwhile. mCurUI and the mLaterUI stack
 * track which screen is in front and which it covers; CloseUI pops that stack. SetAnchors and
 * SetUIRoot need to run before screens are placed or GetScalePre is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// Loads, shows and closes the screens (ShowUI) and pop-ups (ShowPopUI). A screen shown with
    /// isLater becomes the current one; the one it covers is kept and reopened when it closes. One
    /// shown without isLater lies over the current one, which is reopened when the last such closes.
    /// A closed screen is hidden and kept, its proxy with it, and shown again by the next ShowUI;
    /// a closed pop-up is destroyed, so its next ShowPopUI makes it afresh.
    /// </summary>
    public class UIManager : SingletonExtendMono<UIManager>
    {
        /// <summary>
        /// Receives the screen's UIInfo once its proxy exists; several can be combined while a load
        /// is still pending.
        /// </summary>
        public delegate void UILoadOverDelegate(UIInfo info);

        /// <summary>
        /// The isLater screen in front, or null when there is none.
        /// </summary>
        public UIInfo mCurUI;

        /// <summary>
        /// Every requested screen and pop-up by skin id, including ones still loading. There is one
        /// entry per id, so a repeat request reuses it.
        /// </summary>
        private readonly Dictionary<UI_SkinID, UIInfo> mUIs = new Dictionary<UI_SkinID, UIInfo>();
        /// <summary>
        /// Screens covered by a later one, with the most recent at the end; CloseUI takes the last
        /// one back as current.
        /// </summary>
        private readonly List<UIInfo> mLaterUI = new List<UIInfo>();
        private readonly Dictionary<UIAnchorType, GameObject> mAnchors = new Dictionary<UIAnchorType, GameObject>();
        private UIRoot mUIRoot;

        /// <summary>
        /// Each UIAnchorType name is searched for anywhere under root. A name that is not found
        /// leaves that anchor absent, and screens for it are then not re-parented.
        /// </summary>
        public void SetAnchors(GameObject root)
        {
            mAnchors.Clear();
            foreach (UIAnchorType type in Enum.GetValues(typeof(UIAnchorType)))
            {
                Transform anchor = FindChild(root.transform, type.ToString());
                if (anchor != null)
                {
                    mAnchors[type] = anchor.gameObject;
                }
            }
        }

        /// <summary>
        /// Depth first: each child is checked before its own children, so when names repeat, the
        /// first match in that order wins.
        /// </summary>
        private static Transform FindChild(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name)
                {
                    return child;
                }
                Transform found = FindChild(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public GameObject GetUIAnchor(UIAnchorType type)
        {
            GameObject anchor;
            if (mAnchors.TryGetValue(type, out anchor))
            {
                return anchor;
            }
            else
            {
                return null;
            }
        }

        public void SetUIRoot(UIRoot root)
        {
            mUIRoot = root;
        }

        public UIRoot GetUIRoot()
        {
            return mUIRoot;
        }

        /// <summary>
        /// UI units per screen pixel: a widget of Screen.height * GetScalePre() fills the height.
        /// </summary>
        public float GetScalePre()
        {
            // Needs SetUIRoot first. For example, an activeHeight of 720 on a 1080-pixel-high
            // screen gives 0.667.
            return mUIRoot.activeHeight / (float)Screen.height;
        }

        public void ShowUI<T>(UI_SkinID skinID, UIAnchorType anchorType, bool closeOther = false, bool isLater = true, UILoadOverDelegate callBack = null) where T : BaseViewProxy, new()
        {
            // Drops the current screen and the covered stack, then destroys every other non-pop
            // screen. Pop-ups are kept, and so is the requested skin's own entry, so Show can
            // reuse it.
            if (closeOther)
            {
                mCurUI = null;
                mLaterUI.Clear();
                // Iterates over a copy because DestroyUI removes entries from mUIs.
                foreach (UIInfo other in new List<UIInfo>(mUIs.Values))
                {
                    if (!other.m_IsPop && other.m_SkinID != skinID)
                    {
                        DestroyUI(other);
                    }
                }
            }
            Show<T>(skinID, anchorType, false, isLater, callBack);
        }

        public void ShowPopUI<T>(UI_SkinID skinID, UILoadOverDelegate callBack = null) where T : BaseViewProxy, new()
        {
            Show<T>(skinID, UIAnchorType.Center, true, false, callBack);
        }

        private void Show<T>(UI_SkinID skinID, UIAnchorType anchorType, bool isPop, bool isLater, UILoadOverDelegate callBack) where T : BaseViewProxy, new()
        {
            UIInfo info;
            if (mUIs.TryGetValue(skinID, out info))
            {
                // The screen is still loading, so this callback is added to run with the others
                // when the load ends; this call's isLater has no effect.
                if (info.m_ViewBaseProxy == null)
                {
                    info.m_CallBack += callBack;
                    return;
                }
                if (isLater)
                {
                    // Removed from the stack first so it is never both current and covered;
                    // MakeCurrent then pushes the previous current.
                    mLaterUI.Remove(info);
                    MakeCurrent(info);
                }
                // Reopens only when the view is absent or closed, so a screen already shown is not
                // opened twice.
                if (info.m_ViewBaseProxy.mView == null || !info.m_ViewBaseProxy.mView.IsOpen())
                {
                    info.m_ViewBaseProxy.OnOpen();
                }
                if (callBack != null)
                {
                    callBack(info);
                }
                return;
            }
            info = new UIInfo();
            info.m_SkinID = skinID;
            info.m_Anchor = anchorType;
            info.m_IsPop = isPop;
            info.m_IsLater = isLater;
            info.m_CallBack = callBack;
            // Registered before the load starts, so a repeat request or a CloseUI during loading
            // finds it.
            mUIs[skinID] = info;
            // info travels as the load's data and comes back as data[0] in OnUILoaded.
            SingletonExtendMono<ResourceManager>.Instance.LoadResorcesUIAsync<T>(UIResourceDefine.UIPrefabPath[skinID], AssetType.Asset_UI,
                new ResourceManager.LoadResAndInstantiateOver<T>(OnUILoaded<T>), info);
        }

        private void OnUILoaded<T>(GameObject obj, params object[] data) where T : BaseViewProxy, new()
        {
            UIInfo info = data[0] as UIInfo;
            UIInfo wanted;
            // Discards a load whose entry was closed or replaced meanwhile. For example, CloseUI
            // during loading marks it m_Closed; a later Show then makes a new UIInfo, so the old
            // object never attaches.
            if (info.m_Closed || !mUIs.TryGetValue(info.m_SkinID, out wanted) || wanted != info)
            {
                Destroy(obj);
                return;
            }
            obj.name = UIResourceDefine.UIPrefabPath[info.m_SkinID];
            GameObject anchor = GetUIAnchor(info.m_Anchor);
            if (anchor != null)
            {
                obj.transform.parent = anchor.transform;
            }
            // Reset after re-parenting so the screen sits at its anchor's origin at unit scale.
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            info.m_GameObject = obj;
            info.m_ViewBaseProxy = new T();
            if (info.m_IsLater)
            {
                // Done before OnInit, so GetCurUISkinID already returns this screen while OnInit
                // runs.
                MakeCurrent(info);
            }
            info.m_ViewBaseProxy.OnInit(obj);
            // The callback is taken and cleared before the call, so it runs once. It is skipped if
            // OnInit closed the screen.
            UILoadOverDelegate callBack = info.m_CallBack;
            info.m_CallBack = null;
            if (callBack != null && !info.m_Closed)
            {
                callBack(info);
            }
        }

        private void MakeCurrent(UIInfo info)
        {
            // The previous current is pushed but not closed; re-making the same screen current
            // pushes nothing.
            if (mCurUI != null && mCurUI != info)
            {
                mLaterUI.Add(mCurUI);
            }
            mCurUI = info;
        }

        public void CloseUI(UI_SkinID skinID)
        {
            UIInfo info;
            if (!mUIs.TryGetValue(skinID, out info))
            {
                return;
            }
            if (info.m_ViewBaseProxy == null)
            {
                // Still loading: the entry is destroyed and marked closed, so OnUILoaded discards
                // the object when it arrives.
                DestroyUI(info);
            }
            else if (info.m_IsPop)
            {
                // Pop-ups are closed and then destroyed outright.
                info.m_ViewBaseProxy.OnClose();
                DestroyUI(info);
            }
            else
            {
                // A screen is taken off the stack and closed through its proxy, but stays in mUIs
                // with its object for ShowUI to reopen.
                mLaterUI.Remove(info);
                info.m_ViewBaseProxy.OnClose();
            }
            // Closing the current screen makes the last covered one current and reopens it; with
            // an empty stack none is current. For example, show A, then B with isLater: the stack
            // is [A] and B is current, so closing B makes A current and calls its OnOpen.
            if (mCurUI == info)
            {
                mCurUI = null;
                if (mLaterUI.Count > 0)
                {
                    mCurUI = mLaterUI[mLaterUI.Count - 1];
                    mLaterUI.RemoveAt(mLaterUI.Count - 1);
                    if (mCurUI.m_ViewBaseProxy != null)
                    {
                        mCurUI.m_ViewBaseProxy.OnOpen();
                    }
                }
            }
            else if (!info.m_IsPop && mCurUI != null && mCurUI.m_ViewBaseProxy != null && !HasScreenOver(mCurUI))
            {
                // A screen shown without isLater was closed over the current one; the current
                // reopens only if no other such screen is still shown.
                mCurUI.m_ViewBaseProxy.OnOpen();
            }
        }

        /// <summary>
        /// True when any non-pop screen that is neither cur nor on the stack is shown; IsShown
        /// counts one still loading as shown.
        /// </summary>
        private bool HasScreenOver(UIInfo cur)
        {
            foreach (UIInfo other in mUIs.Values)
            {
                if (!other.m_IsPop && other != cur && !mLaterUI.Contains(other) && IsShown(other))
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsShown(UIInfo info)
        {
            if (info.m_ViewBaseProxy == null)
            {
                // A screen still loading has no proxy yet and is counted as shown.
                return true;
            }
            return info.m_ViewBaseProxy.mView != null && info.m_ViewBaseProxy.mView.IsOpen();
        }

        private void DestroyUI(UIInfo info)
        {
            // Removes the entry from both collections and marks it closed, so a pending load is
            // discarded in OnUILoaded.
            mUIs.Remove(info.m_SkinID);
            mLaterUI.Remove(info);
            info.m_Closed = true;
            if (info.m_ViewBaseProxy != null)
            {
                info.m_ViewBaseProxy.OnDestroy();
            }
            if (info.m_GameObject != null)
            {
                Destroy(info.m_GameObject);
            }
        }

        public void CloseCurUI()
        {
            if (mCurUI != null)
            {
                CloseUI(mCurUI.m_SkinID);
            }
        }

        /// <summary>
        /// Closes every screen, and the pop-ups too when clearPop.
        /// </summary>
        public void ClearAll(bool clearPop = true)
        {
            // The current screen and the stack are cleared first. With clearPop false, pop-ups
            // stay in mUIs. The loop runs over a copy because DestroyUI edits mUIs.
            mCurUI = null;
            mLaterUI.Clear();
            foreach (UIInfo info in new List<UIInfo>(mUIs.Values))
            {
                if (clearPop || !info.m_IsPop)
                {
                    DestroyUI(info);
                }
            }
        }

        /// <summary>
        /// Forgets the screens the current one covers, so closing it returns to none of them.
        /// </summary>
        public void ClearLaterUI()
        {
            mLaterUI.Clear();
        }

        public UIInfo GetUI(UI_SkinID skinID)
        {
            UIInfo info;
            // Unknown ids and screens still loading both give null.
            if (mUIs.TryGetValue(skinID, out info) && info.m_ViewBaseProxy != null)
            {
                return info;
            }
            else
            {
                return null;
            }
        }

        public UI_SkinID GetCurUISkinID()
        {
            if (mCurUI != null)
            {
                return mCurUI.m_SkinID;
            }
            else
            {
                // UI_None when no isLater screen is current.
                return UI_SkinID.UI_None;
            }
        }

        public bool CheckUIOpenBySkinID(UI_SkinID skinID)
        {
            UIInfo info = GetUI(skinID);
            return info != null && info.m_ViewBaseProxy.mView != null && info.m_ViewBaseProxy.mView.IsOpen();
        }

        /// <summary>
        /// The depth pop-ups go above: the highest panel depth of the screens shown.
        /// </summary>
        public int GetShowPopUIDepth()
        {
            // Only non-pop screens with an active object and a UIPanel on their root count; the
            // result is 0 when there are none or all depths are 0 or below.
            int depth = 0;
            foreach (UIInfo info in mUIs.Values)
            {
                if (!info.m_IsPop && info.m_GameObject != null && info.m_GameObject.activeSelf)
                {
                    UIPanel panel = info.m_GameObject.GetComponent<UIPanel>();
                    if (panel != null && panel.depth > depth)
                    {
                        depth = panel.depth;
                    }
                }
            }
            return depth;
        }
    }
}
