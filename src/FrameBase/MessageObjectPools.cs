/*
 * Keeps one lazily created pool of message objects: released objects are appended to a list, while
 * each request constructs a fresh object.
 */
using System.Collections.Generic;



namespace FrameBase
{
	public class MessageObjectPools
	{
		private static MessageObjectPools instance;

		protected List<MessageObject> mList = new List<MessageObject>();
		public MessageObjectPools()
		{

		}

		public static MessageObjectPools Instance {
			get {
				// The instance is created on first access.
				if (instance == null) {
					instance = new MessageObjectPools ();
				}

				return instance;
			}

		}

		public void ReleaseMessageObject(MessageObject obj)
		{
			// Duplicates and null are appended as given, without any check.
			mList.Add (obj);
		}

		public MessageObject GetMessageObject()
		{
			return  new MessageObject ();
		}
	}
}
