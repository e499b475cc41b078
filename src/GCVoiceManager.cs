/*
 * Init creates the voice engine, names two temporary files after the role and subscribes four
 * completion handlers; every other method relies on it, since mEngine is null until then. Update
 * polls the engine each frame once it exists. StartRecording records to one file, and
 * StopRecording stops, uploads it and keeps a handler that OnUploadFileComplete calls with the
 * file id. PlayVoice downloads into a second file, and OnDownloadFileComplete plays it.
 */
using System.IO;
using FrameBase;
using gcloud_voice;
using UnityEngine;

public enum GCVoiceSendType
{
    WorldChat,
}

/// <summary>
/// Voice messages over the GCloud voice engine: a recording is uploaded and its file id handed to
/// the chat; a tap downloads a file by its id and plays it.
/// </summary>
public class GCVoiceManager : SingletonExtendMono<GCVoiceManager>
{
    /// <summary>
    /// Called with the id of the uploaded recording.
    /// </summary>
    public delegate void SendChatVoiceDownHandler(string fileid);

    private GCloudVoiceEngine mEngine;
    private string mRecordPath;
    private string mPlayPath;
    private SendChatVoiceDownHandler mSendHandler;

    /// <summary>
    /// Starts the engine for the logged-in role, whose id names its voice files.
    /// </summary>
    public void Init(string roleId)
    {
        mEngine = new GCloudVoiceEngine();
        mEngine.SetAppInfo("YOUR_GCLOUD_APP_ID", "YOUR_GCLOUD_APP_KEY", roleId);
        // Separate record and play paths mean a downloaded message never overwrites the role's own
        // recording.
        mRecordPath = Path.Combine(Path.GetTempPath(), "voice_" + roleId + ".rec");
        mPlayPath = Path.Combine(Path.GetTempPath(), "voice_" + roleId + "_play.rec");
        mEngine.OnUploadFileComplete += OnUploadFileComplete;
        mEngine.OnDownloadFileComplete += OnDownloadFileComplete;
        mEngine.OnPlayRecordedFileComplete += OnPlayRecordedFileComplete;
        mEngine.OnJoinRoomComplete += OnJoinRoomComplete;
    }

    private void OnPlayRecordedFileComplete(int code, string filePath)
    {
        Debug.Log("GCVoice play done " + (GCloudVoiceErr)code);
    }

    private void OnJoinRoomComplete(int code, string roomName)
    {
        Debug.Log("GCVoice joined " + roomName + " " + (GCloudVoiceErr)code);
    }

    public void JoinWorldRoom()
    {
        mEngine.JoinNationalRoom("world");
    }

    public void StartRecording()
    {
        mEngine.StartRecording(mRecordPath);
    }

    public void StopRecording(SendChatVoiceDownHandler handler, GCVoiceSendType type, bool team = false)
    {
        // Stored before the stop, replacing any earlier handler; only one pending upload's handler
        // is kept.
        mSendHandler = handler;
        GCloudVoiceErr err = (GCloudVoiceErr)mEngine.StopRecording();
        if (err == GCloudVoiceErr.GCLOUD_VOICE_SUCC)
        {
            // The upload starts only when the stop succeeded; a failure at either step is logged.
            err = (GCloudVoiceErr)mEngine.UploadRecordedFile(mRecordPath);
        }
        if (err != GCloudVoiceErr.GCLOUD_VOICE_SUCC)
        {
            Debug.LogWarning("GCVoice record failed " + err);
        }
    }

    public void PlayVoice(string fileId)
    {
        mEngine.DownloadRecordedFile(fileId, mPlayPath);
    }

    private void OnUploadFileComplete(int code, string filePath, string fileId)
    {
        // Code 0 is success. The handler is cleared either way, so it fires at most once per
        // StopRecording.
        if (code == 0 && mSendHandler != null)
        {
            mSendHandler(fileId);
        }
        mSendHandler = null;
    }

    private void OnDownloadFileComplete(int code, string filePath, string fileId)
    {
        if (code == 0)
        {
            // Plays the file from the path the download reports.
            mEngine.PlayRecordedFile(filePath);
        }
        else
        {
            Debug.LogWarning("GCVoice download failed " + (GCloudVoiceErr)code + " " + fileId);
        }
    }

    private void Update()
    {
        // Before Init there is no engine to poll.
        if (mEngine != null)
        {
            mEngine.Poll();
        }
    }
}
