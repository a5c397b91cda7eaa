namespace TelriNor.Interface
{
    /// <summary>
    /// Local notification of the platform, resolved through the DependencyService.
    /// </summary>
    public interface INotification
    {
        void CreateNotification(string title, string body);
    }
}
