// Stand-in for the GCloud voice engine: records to a small file, uploads it to a folder every game on the machine shares, downloads and plays a file by its id.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace gcloud_voice
{
    public class GCloudVoiceEngine
    {
        public delegate void FileHandler(int code, string filePath, string fileId);
        public delegate void PlayHandler(int code, string filePath);
        public delegate void RoomHandler(int code, string roomName);
        public event FileHandler OnUploadFileComplete;
        public event FileHandler OnDownloadFileComplete;
        public event PlayHandler OnPlayRecordedFileComplete;
        public event RoomHandler OnJoinRoomComplete;

        // The voice server's store; a file's name is its id.
        private static readonly string Store = Path.Combine(Path.GetTempPath(), "gcloud_voice_store");
        private readonly List<KeyValuePair<float, Action>> mPending = new List<KeyValuePair<float, Action>>();
        private string mRecordPath;
        private float mRecordStart;

        public int SetAppInfo(string appId, string appKey, string openId)
        {
            Debug.Log("GCloudVoice app " + appId + " user " + openId);
            return 0;
        }

        public int JoinNationalRoom(string roomName)
        {
            Later(0f, () => { if (OnJoinRoomComplete != null) OnJoinRoomComplete(0, roomName); });
            return 0;
        }

        public int StartRecording(string filePath)
        {
            mRecordPath = filePath;
            mRecordStart = Time.time;
            return 0;
        }

        // The recording holds its length in milliseconds.
        public int StopRecording()
        {
            if (mRecordPath == null)
            {
                return 4100;
            }
            int ms = (int)((Time.time - mRecordStart) * 1000f);
            // Only the four-byte length is written, with no sound; the real engine records the
            // microphone's audio into this file.
            File.WriteAllBytes(mRecordPath, BitConverter.GetBytes(ms));
            mRecordPath = null;
            return 0;
        }

        public int UploadRecordedFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return 4104;
            }
            string fileId = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Store);
            File.Copy(filePath, Path.Combine(Store, fileId));
            Later(0f, () => { if (OnUploadFileComplete != null) OnUploadFileComplete(0, filePath, fileId); });
            return 0;
        }

        public int DownloadRecordedFile(string fileId, string filePath)
        {
            string src = Path.Combine(Store, fileId);
            int code = 12295;
            if (File.Exists(src))
            {
                File.Copy(src, filePath, true);
                code = 0;
            }
            Later(0f, () => { if (OnDownloadFileComplete != null) OnDownloadFileComplete(code, filePath, fileId); });
            return 0;
        }

        public int PlayRecordedFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return 4104;
            }
            int ms = BitConverter.ToInt32(File.ReadAllBytes(filePath), 0);
            Debug.Log("GCloudVoice playing " + filePath + " for " + ms + " ms");
            Later(ms / 1000f, () => { if (OnPlayRecordedFileComplete != null) OnPlayRecordedFileComplete(0, filePath); });
            return 0;
        }

        // Call every frame: raises the callbacks whose time has come.
        public int Poll()
        {
            List<KeyValuePair<float, Action>> due = mPending.FindAll(p => p.Key <= Time.time);
            mPending.RemoveAll(p => p.Key <= Time.time);
            foreach (KeyValuePair<float, Action> p in due)
            {
                p.Value();
            }
            return 0;
        }

        private void Later(float seconds, Action action)
        {
            mPending.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
        }
    }
}
