// Stand-in for Plugin.FirebasePushNotification: the device's push service, kept in memory.
// The app subscribes to topics and listens for token changes and messages; the host or a test
// plays the device side by delivering a token (DeliverToken) or a message (DeliverMessage).
using System;
using System.Collections.Generic;

namespace Plugin.FirebasePushNotification
{
    public static class CrossFirebasePushNotification
    {
        public static IFirebasePushNotification Current { get; } = new InMemoryPushNotification();
    }

    public interface IFirebasePushNotification
    {
        event EventHandler<PushTokenEventArgs> OnTokenRefresh;
        event EventHandler<PushDataEventArgs> OnNotificationReceived;

        IReadOnlyCollection<string> SubscribedTopics { get; }

        void Subscribe(string topic);
        void Unsubscribe(string topic);
        void UnsubscribeAll();

        void DeliverToken(string token);
        void DeliverMessage(IDictionary<string, object> data);
    }

    public class PushTokenEventArgs : EventArgs
    {
        public PushTokenEventArgs(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public class PushDataEventArgs : EventArgs
    {
        public PushDataEventArgs(IDictionary<string, object> data)
        {
            Data = data;
        }

        public IDictionary<string, object> Data { get; }
    }

    class InMemoryPushNotification : IFirebasePushNotification
    {
        readonly HashSet<string> topics = new HashSet<string>();

        public event EventHandler<PushTokenEventArgs> OnTokenRefresh;
        public event EventHandler<PushDataEventArgs> OnNotificationReceived;

        public IReadOnlyCollection<string> SubscribedTopics => topics;

        /// <summary>
        /// Subscribing only edits this set; the plugin instead registers the topic with Firebase
        /// Cloud Messaging, so here no message arrives except through DeliverMessage.
        /// </summary>
        public void Subscribe(string topic) => topics.Add(topic);

        public void Unsubscribe(string topic) => topics.Remove(topic);

        public void UnsubscribeAll() => topics.Clear();

        public void DeliverToken(string token) => OnTokenRefresh?.Invoke(this, new PushTokenEventArgs(token));

        public void DeliverMessage(IDictionary<string, object> data) => OnNotificationReceived?.Invoke(this, new PushDataEventArgs(data));
    }
}
