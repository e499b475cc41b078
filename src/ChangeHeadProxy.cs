/*
 * Builds one tile grid for heads and one for frames, keeps the chosen pair in SelFace and
 * SelFrame, and sends that pair to the server when confirmed. Tiles call back into SetData through
 * Instance. SetData checks that the face is open and updates the choice, and ShowSelect then
 * refreshes the preview and every tile. The server's answer on message 1008 stores the new face
 * and closes the screen. OnDestroy unregisters the handler, destroys the tiles and clears
 * Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// Head picker: a tile for every head and every frame, a preview of the chosen pair, and a sure
/// button that sends the pair as the role's new face ("head,frame") with its name unchanged.
/// A face is open when its lockType is 1 or the server listed it in GcFaceId.
/// </summary>
public class ChangeHeadProxy : BaseViewProxy, IMessageHandler
{
    public static ChangeHeadProxy Instance;

    UIPanel _panel;
    UIGrid _faceGrid;
    UIGrid _frameGrid;
    GameObject _item;
    UISprite _head;
    UISprite _frame;
    UILabel _name;
    UILabel _des;
    List<ChangePresProxy> mFaces = new List<ChangePresProxy>();
    List<ChangePresProxy> mFrames = new List<ChangePresProxy>();
    string SelFace;
    string SelFrame;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        ViewSkin skin = mView._viewSkin;
        _panel = skin.GetSingleProperty("_panel") as UIPanel;
        _faceGrid = skin.GetSingleProperty("_faceGrid") as UIGrid;
        _frameGrid = skin.GetSingleProperty("_frameGrid") as UIGrid;
        _item = skin.GetSingleProperty("_item") as GameObject;
        _head = skin.GetSingleProperty("_head") as UISprite;
        _frame = skin.GetSingleProperty("_frame") as UISprite;
        _name = skin.GetSingleProperty("_name") as UILabel;
        _des = skin.GetSingleProperty("_des") as UILabel;
        UIEventListener.Get(skin.GetSingleProperty("_exit") as GameObject).onClick = OnClickExit;
        UIEventListener.Get(skin.GetSingleProperty("_sure") as GameObject).onClick = OnClickSure;
        Instance = this;

        // The face is stored as "head,frame". With fewer than two parts, as with an empty face, a
        // random pair from FaceManager is used instead.
        string[] face = Singleton<PlayerInfoManager>.Instance.Face.Split(',');
        if (face.Length < 2)
        {
            face = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        SelFace = face[0];
        SelFrame = face[1];
        AddTiles(Singleton<FaceManager>.Instance.GetFace(), _faceGrid, mFaces);
        AddTiles(Singleton<FaceManager>.Instance.GetFrame(), _frameGrid, mFrames);
        RegistMessageHandler();
        ShowSelect();
        OnOpen();
    }

    void AddTiles(List<string> ids, UIGrid grid, List<ChangePresProxy> tiles)
    {
        // FaceID is the server's comma-separated list of opened faces.
        List<string> open = new List<string>(GlobalMessageHandler.FaceID.Split(','));
        for (int i = 0; i < ids.Count; i++)
        {
            // Each tile is a copy of _item, named by its id and placed under the grid one depth
            // above the panel so it draws over it.
            GameObject go = Object.Instantiate(_item) as GameObject;
            go.name = ids[i];
            go.transform.SetParent(grid.transform);
            go.transform.localScale = Vector3.one;
            ChangePresProxy tile = new ChangePresProxy();
            tile.OnInit(go);
            tile.SetDepth(_panel.depth + 1);
            tile.SetData(ids[i], IsOpen(ids[i], open));
            tiles.Add(tile);
        }
        // Reposition lays the tiles out only after all of them have been added.
        grid.Reposition();
    }

    bool IsOpen(string id, List<string> open)
    {
        // lockType 1 opens a face for everyone; any other face must appear in the server's list.
        foreach (Face f in Singleton<FaceManager>.Instance.mDatas)
        {
            if (f.id == id && f.lockType == 1)
            {
                return true;
            }
        }
        return open.Contains(id);
    }

    /// <summary>
    /// Called by a tile when tapped: a locked face only tells how it is got.
    /// </summary>
    public void SetData(string id)
    {
        // FaceID is parsed again on every tap, so the check uses the current list.
        if (!IsOpen(id, new List<string>(GlobalMessageHandler.FaceID.Split(','))))
        {
            TipsProxy.Instance.SetData(Singleton<FaceManager>.Instance.GetDes(id));
            return;
        }
        // GetIDType 1 marks a head; any other type is treated as a frame.
        if (Singleton<FaceManager>.Instance.GetIDType(id) == 1)
        {
            SelFace = id;
        }
        else
        {
            SelFrame = id;
        }
        _name.text = Singleton<FaceManager>.Instance.GetName(id);
        _des.text = Singleton<FaceManager>.Instance.GetDes(id);
        ShowSelect();
    }

    void ShowSelect()
    {
        _head.spriteName = Singleton<FaceManager>.Instance.GetIcon(SelFace);
        _frame.spriteName = Singleton<FaceManager>.Instance.GetIcon(SelFrame);
        foreach (ChangePresProxy face in mFaces)
        {
            face.SetID(SelFace);
        }
        foreach (ChangePresProxy frame in mFrames)
        {
            frame.SetID(SelFrame);
        }
    }

    void OnClickSure(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        PlayerInfoManager me = Singleton<PlayerInfoManager>.Instance;
        string face = SelFace + "," + SelFrame;
        // An unchanged pair just closes the screen without sending a request.
        if (face == me.Face)
        {
            OnClickExit(null);
            return;
        }
        // The face change travels in the rename request with the current name and sex, so only the
        // face differs.
        Singleton<NetMessageSendManager>.Instance.SendPlayerChangeName(me.RoleId, me.Name, face, me.Sex);
    }

    void OnClickExit(GameObject go)
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_ChangeFace);
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1008, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1008, this);
    }

    /// <summary>
    /// The answer to the face change (1008): errorCode 1 keeps the new face and tells the menu and
    /// the information screen to show it.
    /// </summary>
    public void HandleMessage(object message, int id)
    {
        GcRoleNameChange change = message as GcRoleNameChange;
        // Any errorCode other than 1 shows a failure tip and leaves the screen open.
        if (change.errorCode != 1)
        {
            TipsProxy.Instance.SetData("更换头像失败");
            return;
        }
        Singleton<PlayerInfoManager>.Instance.Face = change.face;
        // The event lets other screens read the face again from PlayerInfoManager.
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_InfoChangeInfo, null);
        OnClickExit(null);
    }

    public override void OnDestroy()
    {
        // The handler is unregistered before the tiles and the view are destroyed.
        UnRegistMessageHandler();
        foreach (ChangePresProxy face in mFaces)
        {
            face.OnDestroy();
        }
        foreach (ChangePresProxy frame in mFrames)
        {
            frame.OnDestroy();
        }
        base.OnDestroy();
        Instance = null;
    }
}
