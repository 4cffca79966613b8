/*
 * Notification stored under its string id, where status false marks it unread for nbrNotificaiton;
 * ListNotifications wraps the _Notifications array from the web service.
 */
using SQLite;
using System.Collections.Generic;

namespace PririNia
{
    public class _Notification
    {
        [PrimaryKey]
        public string id { get; set; }
        public string date { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public bool status { get; set; }

    }
    public class ListNotifications
    {
        public List<_Notification> _Notifications { get; set; }
    }
}
