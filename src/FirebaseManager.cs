/*
 * Empty manager marked obsolete, with the attribute pointing callers to the SignalR manager.
 */
namespace POPsServiceClient
{
    [System.Obsolete("Use SignalR manager instead.")]
    public class FirebaseManager
    {
        public FirebaseManager()
        {
            
        }
    }
}
