/*
 * Keeps two protocol registries: sent types to ids, and received ids to types and back. It also
 * converts bodies with protobuf-net's default runtime model. GameSocket uses GetReceiverType to
 * decode incoming frames and GetSenderID to find the heartbeat id. Each map is locked on itself,
 * since lookups come from the receive thread.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Communication
{
    /// <summary>Message id registries (sent: Cg*, received: Gc*) and the protobuf body coding.</summary>
    public class MessageCreate
    {
        public static readonly MessageCreate INSTANCE = new MessageCreate();

        readonly Dictionary<Type, int> _senderIds = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> _receiverIds = new Dictionary<Type, int>();
        readonly Dictionary<int, Type> _receiverTypes = new Dictionary<int, Type>();

        // A type or id registered again keeps its first registration (the init runs once per connect).
        public void AddSenderProtocol<T>(int id)
        {
            lock (_senderIds)
            {
                if (!_senderIds.ContainsKey(typeof(T)))
                {
                    _senderIds[typeof(T)] = id;
                }
            }
        }

        public void AddReceiverProtocol<T>(int id)
        {
            lock (_receiverIds)
            {
                // The two maps are checked separately, so the type keeps its first id and the id
                // keeps its first type.
                if (!_receiverIds.ContainsKey(typeof(T)))
                {
                    _receiverIds[typeof(T)] = id;
                }
                lock (_receiverTypes)
                {
                    if (!_receiverTypes.ContainsKey(id))
                    {
                        _receiverTypes[id] = typeof(T);
                    }
                }
            }
        }

        public int GetSenderID(Type t)
        {
            return Find(_senderIds, t);
        }

        public int GetReceiverID(Type t)
        {
            return Find(_receiverIds, t);
        }

        public Type GetReceiverType(int id)
        {
            return Find(_receiverTypes, id);
        }

        /// <summary>
        /// A miss returns the default: 0 for an id and null for a type. Callers treat these values
        /// as "not registered".
        /// </summary>
        static TV Find<TK, TV>(Dictionary<TK, TV> map, TK key)
        {
            lock (map)
            {
                TV v;
                if (map.TryGetValue(key, out v))
                {
                    return v;
                }
                return default(TV);
            }
        }

        public static byte[] Serialize(object msg)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Writes the body only; the length and id header come from GameSocket.WriteFrame.
                ProtoBuf.Meta.RuntimeTypeModel.Default.Serialize(ms, msg);
                return ms.ToArray();
            }
        }

        public static object Deserialize(Type t, byte[] body)
        {
            using (MemoryStream ms = new MemoryStream(body))
            {
                // The type comes from GetReceiverType; the body is the frame after its id.
                return ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(ms, null, t);
            }
        }
    }
}
