using System.Runtime.InteropServices;
using DynamicData;
using NAudio;
using NAudio.Wave;
using NLog;
using SolvaRia.Utils.Utils;
using CYTEREN.Domain.Models.Audio;
using CYTEREN.Domain.Services.Audio.Interfaces;

namespace CYTEREN.Domain.Services.Audio;

/// <summary>
/// Rings through NAudio's wave output: the ringtone is played in a loop until StopRingingAsync. The
/// built-in ringtones are the sound files beside the program, named by their file name; custom
/// ones are added with their full path. For a call the devices are tried in the order of their
/// priority, the Windows default device last.
/// </summary>
public class RingerService : IRingerService, IDisposable
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();
    private const int WaveMapperDeviceNumber = -1;

    private readonly object _lock = new();
    private readonly SourceList<Ringtone> _ringtones = new();
    private List<string> _ringingDevicePriority = new();
    private IWavePlayer? _wavePlayer;
    private WaveStream? _waveStream;

    /// <summary>
    /// Off until the settings switch it on.
    /// </summary>
    public bool UseRinging { get; set; }

    public string? RingingInternalFileName { get; set; }

    public string? RingingExternalFileName { get; set; }

    public RingerService()
    {
        var builtInRingtones = Directory.Exists(AppContext.BaseDirectory)
            ? Directory.GetFiles(AppContext.BaseDirectory, "*.wav").Select(Path.GetFileName).OrderBy(x => x)
            : Enumerable.Empty<string?>();
        _ringtones.AddRange(builtInRingtones.Select(fileName => new Ringtone(fileName!)));
    }

    public void SetRingingDevicePriority(IEnumerable<string>? deviceNames)
    {
        _ringingDevicePriority = deviceNames?.Where(x => !string.IsNullOrEmpty(x)).ToList() ?? new List<string>();
    }

    /// <summary>
    /// The Windows default device first, then the output devices in the order of their numbers.
    /// </summary>
    public List<AudioDevice> GetAvailableRingingDevices()
    {
        var devices = new List<AudioDevice>();
        try
        {
            var deviceCount = WaveInterop.waveOutGetNumDevs();
            devices.Add(new AudioDevice(AudioDevice.WaveMapperName, AudioDevice.WaveMapperId));
            for (var deviceNumber = 0; deviceNumber < deviceCount; deviceNumber++)
            {
                MmException.Try(WaveInterop.waveOutGetDevCaps((IntPtr)deviceNumber, out var capabilities, Marshal.SizeOf<WaveOutCapabilities>()),
                                nameof(WaveInterop.waveOutGetDevCaps));
                devices.Add(new AudioDevice(capabilities.ProductName, deviceNumber.ToString()));
            }
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }

        return devices;
    }

    public IObservable<IChangeSet<Ringtone>> ConnectRingtones()
    {
        return _ringtones.Connect();
    }

    public void AddRingtone(string fileName)
    {
        if (string.IsNullOrEmpty(fileName) || _ringtones.Items.Any(x => x.FilePath == fileName))
        {
            return;
        }

        _ringtones.Add(new Ringtone(fileName, true));
    }

    public void RemoveRingtone(Ringtone ringtone)
    {
        _ringtones.Remove(ringtone);
    }

    /// <summary>
    /// The internal ringtone, else the first one there is.
    /// </summary>
    public Ringtone GetTestRingtone()
    {
        return _ringtones.Items.FirstOrDefault(x => x.FilePath == RingingInternalFileName)
               ?? _ringtones.Items.FirstOrDefault()
               ?? new Ringtone(RingingInternalFileName ?? string.Empty);
    }

    public Task StartRingingAsync(Ringtone ringtone, string deviceName)
    {
        return Task.Run(() =>
        {
            lock (_lock)
            {
                Close();
                TryStart(ringtone.FilePath, GetDeviceNumber(deviceName, GetAvailableRingingDevices()) ?? WaveMapperDeviceNumber);
            }
        });
    }

    public Task StartRingingAsync(bool isInternalCall)
    {
        if (!UseRinging)
        {
            return Task.CompletedTask;
        }

        var fileName = isInternalCall ? RingingInternalFileName : RingingExternalFileName;
        return Task.Run(() =>
        {
            lock (_lock)
            {
                Close();
                var availableDevices = GetAvailableRingingDevices();
                var deviceNumbers = _ringingDevicePriority
                    .Select(deviceName => GetDeviceNumber(deviceName, availableDevices))
                    .Where(deviceNumber => deviceNumber != null)
                    .Select(deviceNumber => deviceNumber!.Value)
                    .Append(WaveMapperDeviceNumber)
                    .Distinct();

                foreach (var deviceNumber in deviceNumbers)
                {
                    if (TryStart(fileName, deviceNumber))
                    {
                        return;
                    }
                }
            }
        });
    }

    public Task StopRingingAsync()
    {
        lock (_lock)
        {
            Close();
        }

        return Task.CompletedTask;
    }

    public void Dispose()
    {
        StopRingingAsync();
        _ringtones.Dispose();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The number of the plugged-in device with this name; both Windows default devices are the
    /// wave mapper. Null for a device that is not plugged in.
    /// </summary>
    private static int? GetDeviceNumber(string? deviceName, List<AudioDevice> availableDevices)
    {
        if (deviceName is AudioDevice.WaveMapperName or AudioDevice.WaveMapperCommunicationName)
        {
            return WaveMapperDeviceNumber;
        }

        var device = availableDevices.FirstOrDefault(x => x.Name == deviceName);
        return device != null && int.TryParse(device.Id, out var deviceNumber) ? deviceNumber : null;
    }

    /// <summary>
    /// A built-in ringtone is named by its file name and lies beside the program.
    /// </summary>
    private static string GetFilePath(string fileName)
    {
        return Path.IsPathRooted(fileName) ? fileName : Path.Combine(AppContext.BaseDirectory, fileName);
    }

    /// <summary>
    /// The NAudio reader for the file's format: MP3 decoded through the Windows ACM codec, else WAV.
    /// </summary>
    private static WaveStream OpenReader(string filePath)
    {
        return Path.GetExtension(filePath).Equals(".mp3", StringComparison.OrdinalIgnoreCase)
            ? new Mp3FileReaderBase(filePath, waveFormat => new AcmMp3FrameDecompressor(waveFormat))
            : new WaveFileReader(filePath);
    }

    private bool TryStart(string? fileName, int deviceNumber)
    {
        if (string.IsNullOrEmpty(fileName) || !File.Exists(GetFilePath(fileName)))
        {
            Logger.Warn($"Ringtone not found: {fileName}");
            return false;
        }

        try
        {
            _waveStream = new LoopWaveStream(OpenReader(GetFilePath(fileName)));
            _wavePlayer = new WaveOutEvent { DeviceNumber = deviceNumber };
            _wavePlayer.Init(_waveStream);
            _wavePlayer.Play();
            Logger.Debug($"Ringing with {fileName} on device {deviceNumber}");
            return true;
        }
        catch (Exception exception)
        {
            Logger.Error(exception, $"Ringing on device {deviceNumber} failed");
            Close();
            return false;
        }
    }

    private void Close()
    {
        var wavePlayer = _wavePlayer;
        _wavePlayer = null;
        if (wavePlayer != null)
        {
            wavePlayer.Stop();
            wavePlayer.Dispose();
        }

        _waveStream?.Dispose();
        _waveStream = null;
    }

    /// <summary>
    /// Starts the sound again from the beginning when it has ended, so the ringtone goes on until
    /// the player is stopped.
    /// </summary>
    private class LoopWaveStream : WaveStream
    {
        private readonly WaveStream _source;

        public LoopWaveStream(WaveStream source)
        {
            _source = source;
        }

        public override WaveFormat WaveFormat => _source.WaveFormat;

        public override long Length => _source.Length;

        public override long Position
        {
            get => _source.Position;
            set => _source.Position = value;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var totalRead = 0;
            while (totalRead < count)
            {
                var read = _source.Read(buffer, offset + totalRead, count - totalRead);
                if (read == 0)
                {
                    if (_source.Position == 0)
                    {
                        break;
                    }

                    _source.Position = 0;
                }

                totalRead += read;
            }

            return totalRead;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _source.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
