/*
 * Notification message paired with its creation timestamp and a day label.
 */
using System;

namespace ElveTro.Models
{
    public class GetNotificationRecord
    {
        public DateTime DbtrCreatedOn { get; set; }
        public string DbCreatedDay { get; set; }
        public string NotificationMsg { get; set; }
    }
}
