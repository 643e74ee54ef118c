// Stand-in for the ootii Message Dispatcher (com.ootii.Messages), not the real library: listeners are
// registered per message type and SendMessage calls them at once, in registration order. Only the members
// the game's scripts use.
using System.Collections.Generic;

namespace com.ootii.Messages
{
    public interface IMessage
    {
        string Type { get; }
        object Data { get; }
    }

    public class Message : IMessage
    {
        public string Type { get; set; }
        public object Data { get; set; }
    }

    public delegate void MessageHandler(IMessage rMessage);

    public static class MessageDispatcher
    {
        static readonly Dictionary<string, List<MessageHandler>> listeners = new Dictionary<string, List<MessageHandler>>();

        public static void AddListener(string rMessageType, MessageHandler rHandler)
        {
            List<MessageHandler> list;
            if (!listeners.TryGetValue(rMessageType, out list))
                listeners[rMessageType] = list = new List<MessageHandler>();
            list.Add(rHandler);
        }

        public static void RemoveListener(string rMessageType, MessageHandler rHandler)
        {
            List<MessageHandler> list;
            if (listeners.TryGetValue(rMessageType, out list))
                list.Remove(rHandler);
        }

        /// <summary>Delivers a message of this type to its listeners now.</summary>
        public static void SendMessage(string rType)
        {
            List<MessageHandler> list;
            if (!listeners.TryGetValue(rType, out list))
                return;
            var message = new Message { Type = rType };
            // A copy, so listeners may add or remove listeners while the message is delivered.
            foreach (var handler in list.ToArray())
                handler(message);
        }
    }
}
