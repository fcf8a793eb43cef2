// The game's own helper: views (MonoBehaviours) send PureMVC notifications through the one facade.
using UnityEngine;
using PureMVC.Patterns;

namespace PrireLin
{
    public static class NotificationExtension
    {
        public static void SendNotification(this MonoBehaviour view, string notificationName, object body = null, string type = null)
        {
            Facade.Instance.SendNotification(notificationName, body, type);
        }
    }
}
