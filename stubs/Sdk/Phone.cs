// Stand-in for the phone and its SDK (account, location, pay, share, ads, photos, restart): answers on a later frame through GameManager.ReceiveAndroidFormMessage.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SDK
{
    public class Phone : MonoBehaviour
    {
        // The device's account: the PHONE_ACCOUNT setting, else the machine user.
        public static string Account = Environment.GetEnvironmentVariable("PHONE_ACCOUNT") ?? Environment.UserName;
        // Orders that will be paid: none, unless a test's own call to PayNextOrder says so.
        private static int sPaid;
        private static Phone sPhone;
        private readonly Queue<KeyValuePair<int, string>> mAnswers = new Queue<KeyValuePair<int, string>>();

        // For a test only: the next payment goes through.
        public static void PayNextOrder()
        {
            sPaid++;
        }

        public static void Login()
        {
            Answer("login|" + Account);
        }

        // The place: the PHONE_PLACE setting, else the machine's time zone.
        public static void StartLocation()
        {
            Answer("location|" + (Environment.GetEnvironmentVariable("PHONE_PLACE") ?? TimeZoneInfo.Local.Id));
        }

        public static void Pay(string productId, int price, string productName)
        {
            Debug.Log("Phone pay " + productId + " " + productName + " " + price);
            Answer("pay|" + (sPaid > 0 ? "1|" : "0|") + productId);
            if (sPaid > 0) sPaid--;
        }

        public static void Share(string title, string text)
        {
            Debug.Log("Phone share " + title + " " + text);
            Answer("share|1");
        }

        public static void PlayAd()
        {
            Answer("ad|1");
        }

        // The gallery: the PHONE_PHOTO file, else a blank picture.
        public static void PickPhoto()
        {
            string path = Environment.GetEnvironmentVariable("PHONE_PHOTO");
            if (path == null)
            {
                path = Path.Combine(Path.GetTempPath(), "phone_photo.jpg");
                File.WriteAllBytes(path, new byte[64]);
            }
            Answer("photo|" + path);
        }

        public static void Restart()
        {
            Answer("restart");
        }

        public static void Exit()
        {
            Answer("exit");
        }

        // A call the phone takes without answering.
        public static void Call(string what)
        {
            Debug.Log("Phone " + what);
        }

        private static void Answer(string msg)
        {
            if (sPhone == null)
            {
                GameObject go = new GameObject("Phone");
                DontDestroyOnLoad(go);
                sPhone = go.AddComponent<Phone>();
            }
            sPhone.mAnswers.Enqueue(new KeyValuePair<int, string>(Time.frameCount, msg));
        }

        private void Update()
        {
            while (mAnswers.Count > 0 && mAnswers.Peek().Key < Time.frameCount)
            {
                string msg = mAnswers.Dequeue().Value;
                GameObject gm = GameObject.Find("GameManager");
                if (gm == null)
                {
                    Debug.LogWarning("Phone: no GameManager for " + msg);
                    continue;
                }
                gm.SendMessage("ReceiveAndroidFormMessage", msg);
            }
        }
    }
}
