namespace CYTEREN.UI.Services.Interfaces
{
    /// <summary>
    /// The program's icon in the notification area, through which a main window that was minimized
    /// to the tray comes back.
    /// </summary>
    public interface ITrayService
    {
    }
}
