// Stand-in for MobileMovieTexture: plays its movie path over a set length of time and draws nothing.
using System;
using UnityEngine;

namespace MMT
{
    public class MobileMovieTexture : MonoBehaviour
    {
        public string Path;
        public float Length = 3f;
        public bool Pause;
        public event Action<MobileMovieTexture> onFinished;
        private float mTime = -1f;

        public bool IsPlaying
        {
            get { return mTime >= 0f && !Pause; }
        }

        // Starts the movie, or goes on from where a pause left it.
        public void Play()
        {
            if (mTime < 0f)
            {
                mTime = 0f;
                Debug.Log("Movie play " + Path);
            }
        }

        public void Stop()
        {
            mTime = -1f;
        }

        private void Update()
        {
            if (!IsPlaying)
            {
                return;
            }
            mTime += Time.deltaTime;
            if (mTime >= Length)
            {
                mTime = -1f;
                Debug.Log("Movie finished " + Path);
                if (onFinished != null)
                {
                    onFinished(this);
                }
            }
        }
    }
}
