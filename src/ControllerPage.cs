/*
 * Static slots through which screens reach the main, detail and notification pages.
 */
namespace PririNia
{
    public static class ControllerPage
    {
        public static MainPageCS mainPage { get; set; }
        public static CDetaillePage detaillePage { get; set; }
        public static CtrlNotificationPage notificationPage { get; set; }
    }
}
