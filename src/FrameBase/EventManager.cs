using System.Collections.Generic;

namespace FrameBase
{
    /// <summary>
    /// Sends game events (GameEventDefine ids) to the listeners added for them.
    /// </summary>
    public class EventManager : Singleton<EventManager>
    {
        public delegate void Action(object obj);

        private readonly Dictionary<int, List<Action>> mListeners = new Dictionary<int, List<Action>>();

        /// <summary>
        /// A listener already added for the id is not added again.
        /// </summary>
        public void AddEventListener(int id, Action listener)
        {
            List<Action> list;
            if (!mListeners.TryGetValue(id, out list))
            {
                list = new List<Action>();
                mListeners[id] = list;
            }
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        public void RemoveEventListener(int id, Action listener)
        {
            List<Action> list;
            if (mListeners.TryGetValue(id, out list))
            {
                list.Remove(listener);
            }
        }

        public void RemoveEventListener(int id)
        {
            mListeners.Remove(id);
        }

        /// <summary>
        /// Calls the listeners of the id as they stand when it is sent.
        /// </summary>
        public void DispachEvent(int id, object obj = null)
        {
            List<Action> list;
            if (mListeners.TryGetValue(id, out list) && list.Count > 0)
            {
                foreach (Action listener in list.ToArray())
                {
                    listener(obj);
                }
            }
        }
    }
}
