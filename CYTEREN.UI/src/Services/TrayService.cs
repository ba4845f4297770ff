using System;
using System.Drawing;
using System.Windows;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Localization;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Services.Interfaces;
using NotifyIcon = System.Windows.Forms.NotifyIcon;

namespace CYTEREN.UI.Services
{
    /// <summary>
    /// Shows the program's icon in the notification area while it runs. A click brings the main
    /// window back, also when it was hidden because MinimizeToTrayIcon is set. The icon is removed
    /// when the application exits.
    /// </summary>
    public class TrayService : ITrayService, IDisposable
    {
        private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
        private readonly NotifyIcon? _notifyIcon;

        public TrayService()
        {
            try
            {
                _notifyIcon = new NotifyIcon
                {
                    Icon = Environment.ProcessPath is null ? SystemIcons.Application : Icon.ExtractAssociatedIcon(Environment.ProcessPath),
                    Text = LocalizationResource.WindowMainTitle,
                    Visible = true
                };
                _notifyIcon.Click += (_, _) => WindowHelper.ReactivateMainWindow();

                if (Application.Current is not null)
                {
                    Application.Current.Exit += (_, _) => Dispose();
                }
            }
            catch (Exception e)
            {
                // Without a notification area the program runs on without the icon.
                _logger.Error(e);
            }
        }

        public void Dispose()
        {
            if (_notifyIcon is null)
            {
                return;
            }

            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }
    }
}
