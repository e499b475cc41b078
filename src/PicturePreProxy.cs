/*
 * Backs one photo slot on the profile panel, showing either the slot's texture or an empty
 * placeholder and handling clicks on it. A click on a filled slot opens the viewer for Local
 * through PlayerInfoNewProxy. A click on an own empty slot opens a tips panel whose callback asks
 * the Android platform for a photo. The returned bytes are uploaded as base64, decoded into a
 * texture, written into PlayerInfoNewProxy's arrays with state "0", and saved through
 * PhoneManager.
 */
using System.IO;
using System;
using UnityEngine;
public class PicturePreProxy : FrameBase.BaseViewProxy
{
    private PicturePreView mPicturePreView;
    private PicturePreViewData mPicturePreViewData;
    public bool IsMy;
    public Texture2D TextureData;
    /// <summary>
    /// Slot index used for the viewer, the upload and the arrays; it stays -1 until SetLocal runs.
    /// </summary>
    public int Local = -1;

    public PicturePreProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new PicturePreView(obj);
        mPicturePreView = mView as PicturePreView;
        UIEventListener.Get(mPicturePreView._this).onClick = OnClickThis;
        // Opening here resets IsMy to false, so SetData must run after OnInit before an own slot
        // accepts uploads.
        OnOpen();
    }

    public void SetData(bool isme, Texture2D data = null)
    {
        IsMy = isme;
        TextureData = data;
        if (data != null)
        {
            mPicturePreView._no.SetActive(false);
            mPicturePreView._texture.gameObject.SetActive(true);
            mPicturePreView._texture.mainTexture = data;
        }
        else
        {
            mPicturePreView._no.SetActive(true);
            mPicturePreView._texture.gameObject.SetActive(false);
        }
    }
    public void SetLocal(int local)
    {
        Local = local;
    }
    void OnClickThis(GameObject go)
    {
        // Another player's empty slot ignores the click. The two later checks exclude each other,
        // so a click triggers one action.
        if (TextureData == null && !IsMy)
        {
            return;
        }
        if (TextureData != null)
        {
            PlayerInfoNewProxy.Instance.OpenPicInfo(Local);
        }
        if (TextureData == null)
        {
            PlayerInfoNewProxy.Instance.OpenTipsPanel(SendPhoto);
        }
    }
    void SendPhoto()
    {
        AndroidPlatform._intance.SendPhoto(ShowPhotoCallBack);
    }
    /// <summary>
    /// 图片转成base64字符
    /// </summary>
    public void ImgToBase64String()
    {
        //创建文件读取流
        
        string imgPath = Application.dataPath + "/test" + Local + ".jpg";
        // Reads test{Local}.jpg under Application.dataPath (for example test2.jpg for slot 2) and
        // then follows the same upload path as ShowPhotoCallBack. Any exception, including a
        // missing file, is only logged.
        try
        {
            FileStream fileStream = new FileStream(imgPath, FileMode.Open, FileAccess.Read);
            // 从文件流中读取字节自付出
            byte[] bt = new byte[(int)fileStream.Length];

            fileStream.Read(bt, 0, (int)fileStream.Length);
            //将字节字符串转换成base64编码的字符串
            string base64Str = Convert.ToBase64String(bt, Base64FormattingOptions.InsertLineBreaks);
            Debug.Log(base64Str);
            FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendSavePhone(Local, base64Str);

            // LoadImage replaces the 600x600 starting size with the image's own dimensions.
            Texture2D Texture = new Texture2D(600, 600);
            Texture.LoadImage(bt);
            PlayerInfoNewProxy.Instance.phonestate[Local] = "0";
            PlayerInfoNewProxy.Instance.phonetex[Local] = Texture;
            PlayerInfoNewProxy.Instance.GaginSetTex();
            Debug.Log("获取当前图片base64为---" + base64Str);
            
            PhoneManager.Intance.SaveTexture(Local, bt);
        }
        catch (Exception e)
        {
            Debug.Log("ImgToBase64String 转换失败:" + e.Message);
        }
        
    }
    void ShowPhotoCallBack(byte[] data)
    {
        // InsertLineBreaks wraps the base64 text every 76 characters before it is sent.
        string base64Str = Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks);
        FrameBase.Singleton<FrameBase.NetMessageSendManager>.Instance.SendSavePhone(Local, base64Str);

        Texture2D Texture = new Texture2D(600, 600);
        Texture.LoadImage(data);
        PlayerInfoNewProxy.Instance.phonestate[Local] = "0";
        PlayerInfoNewProxy.Instance.phonetex[Local] = Texture;
        PlayerInfoNewProxy.Instance.GaginSetTex();

        PhoneManager.Intance.SaveTexture(Local, data);

      
    }
  
    public override void OnOpen()
    {
        // Every open resets IsMy, so SetData has to be called again afterward.
        IsMy = false;
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mPicturePreView = null;
        mPicturePreViewData = null;
    }

}
