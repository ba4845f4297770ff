/*
 * Tracks one file transfer's local path, direction, status and progress. Status changes and
 * progress assignments are published through observables that replay their latest value.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace CYTEREN.Domain.Models.Chat;

public class FileTransferDetails
{
   internal string? FullJabberId { get; set; }
   internal string StreamId { get; }
   public string LocalFileFullPath { get; internal set; }
   public bool Outgoing { get; }
   public FileTransferStatus FileTransferStatus
   {
      get => _status;
      internal set
      {
         // Assigning the current status again emits nothing.
         if (value == _status)
            return;
         _status = value;
         _hasStatusChanged.OnNext(value);
      }
   }

   /// <summary>
   /// Exactly these eight statuses count as failures; Initial, ProvidedByClient and any other
   /// unlisted status do not.
   /// </summary>
   public bool Failed => FileTransferStatus is FileTransferStatus.Error or FileTransferStatus.Refused or
                                     FileTransferStatus.Cancelled or FileTransferStatus.NotConnected or
                                     FileTransferStatus.NoDestinationWithResource or FileTransferStatus.FileNotFound or
                                     FileTransferStatus.StreamNotFound or FileTransferStatus.FolderNotFound;

   public double Progress
   {
      get => _progress;
      internal set
      {
         // Unlike status, every progress assignment emits, even when the value is unchanged.
         _progress = value;
         _hasProgressChanged.OnNext(value);
      }
   }

   public IObservable<double> HasProgressChanged => _hasProgressChanged.AsObservable();

   public IObservable<FileTransferStatus> HasStatusChanged => _hasStatusChanged.AsObservable();


   private double _progress;
   /// <summary>
   /// Field initializers run before the constructor body, so these subjects already exist when the
   /// constructor's property assignments publish.
   /// </summary>
   private readonly ISubject<double> _hasProgressChanged = new ReplaySubject<double>(1);
   private FileTransferStatus _status = FileTransferStatus.Initial;
   private readonly ISubject<FileTransferStatus> _hasStatusChanged = new ReplaySubject<FileTransferStatus>(1);

   internal FileTransferDetails(string localFileFullPath, bool outgoing, string streamId)
   {
      LocalFileFullPath = localFileFullPath;
      Outgoing = outgoing;
      // Outgoing transfers start as ProvidedByClient and incoming ones as WaitingForStarConnector.
      // Both differ from Initial, so the first status is emitted; Progress 0 is emitted as well.
      FileTransferStatus = outgoing ? FileTransferStatus.ProvidedByClient : FileTransferStatus.WaitingForStarConnector;
      Progress = 0;
      StreamId = streamId;
   }
}
