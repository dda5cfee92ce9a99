/*
 * Declares a callback signature that receives one MessageBlock and returns nothing.
 */
namespace EN {
    public delegate void RemoteNotificationReceivedDelegate(MessageBlock mb);
}
