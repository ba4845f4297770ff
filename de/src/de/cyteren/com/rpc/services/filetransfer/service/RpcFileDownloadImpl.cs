/*
 * Serves file downloads in four calls: initialize, continue, complete and cancel. Initialization
 * looks up the file id in the file registry, opens an outgoing transfer under a random UUID and
 * registers it with a stall timeout. Later calls find the transfer by that id, act only while it
 * is running, and report its state with any data produced. After each call a transfer that has
 * left the running state is removed, and transfer events reach the subscribed listeners through
 * the events distributor. Transfer failures are logged rather than thrown, so callers learn of
 * them from the returned state.
 */
using de.cyteren.com.rpc.common.events;
using de.cyteren.com.rpc.services.filetransfer.common;
using IKVM.Runtime;
using java.util;
using org.apache.logging.log4j;

namespace de.cyteren.com.rpc.services.filetransfer.service
{
    
    
  public class RpcFileDownloadImpl : 
    java.lang.Object,
    RpcFileDownload
  {
    private static Logger log = LogManager.getLogger(ClassLiteral<RpcFileDownloadImpl>.Value);
    private readonly EventsProviderSupport eventsSupport;
    private readonly FileTransferRegistry fileTransferRegistry;
    private RpcFileRegistry fileRegistry;
    /// <summary>
    /// Milliseconds between stall checks, passed to the registry for every transfer.
    /// </summary>
    private readonly long timeout;

    
    
    public RpcFileDownloadImpl(long timeout)
    {
      this.eventsSupport = new EventsProviderSupport(ClassLiteral<FileTransferEventListener>.Value);
      // Each instance owns its own transfer registry, but the timeout timer behind it is shared by
      // all instances.
      this.fileTransferRegistry = new FileTransferRegistry();
      this.timeout = timeout;
    }

    public virtual void addEventListener(FileTransferEventListener listener) => this.eventsSupport.subscribeEvents(listener);

    public virtual void removeEventListener(FileTransferEventListener listener) => this.eventsSupport.unsubscribeEvents(listener);

    public virtual void setFileRegistry(RpcFileRegistry fileRegistry) => this.fileRegistry = fileRegistry;

    /// <summary>
    /// With no registry set, lookups fall back to RpcFileRegistry.DEFAULT_REGISTY.
    /// </summary>
    public virtual RpcFileRegistry getFileRegistry() => this.fileRegistry != null ? this.fileRegistry : RpcFileRegistry.DEFAULT_REGISTY;

    
    /// <summary>
    /// Once a transfer leaves the running state it is unregistered, so later calls with its id get
    /// TRANSFER_NOT_FOUND.
    /// </summary>
    private void updateRegistry(OutgoingFileTransfer fileTransfer)
    {
      if (fileTransfer.getState() != FileTransfer.State.RUNNING)
        this.fileTransferRegistry.unregisterFileTransfer(fileTransfer);
    }

    public virtual InitializeDownloadResult initializeDownload(
      string fileId,
      FileTransfer.HashMethod hashMethod)
    {
      RpcFile file = this.getFileRegistry().getFile(fileId);
      if (file == null)
        return new InitializeDownloadResult(null, FileTransfer.State.FILE_NOT_FOUND, null);
      OutgoingFileTransfer fileTransfer = new OutgoingFileTransfer(UUID.randomUUID().toString(), file, hashMethod, (FileTransferEventListener) this.eventsSupport.getEventsDistributor(), true);
      try
      {
        // If initialization throws, the transfer is never registered: the result still carries its
        // id and state, but continue or complete with that id will report TRANSFER_NOT_FOUND.
        fileTransfer.initializeTransfer(file.getFile());
        this.fileTransferRegistry.registerFileTransfer(fileTransfer, this.timeout);
      }
      catch (FileTransferFailedException ex)
      {
        RpcFileDownloadImpl.log.info("File download failed.", ex);
      }
      return new InitializeDownloadResult(fileTransfer.getId(), fileTransfer.getState(), file.getFileInfo());
    }

    public virtual ContinueDownloadResult continueDownload(
      string fileTransferId)
    {
      // The cast matches what is stored, because only initializeDownload registers into this
      // private registry and it always passes an OutgoingFileTransfer.
      OutgoingFileTransfer fileTransfer = (OutgoingFileTransfer) this.fileTransferRegistry.getFileTransfer(fileTransferId);
      if (fileTransfer == null)
        return new ContinueDownloadResult(FileTransfer.State.TRANSFER_NOT_FOUND, null);
      FileBlock fileBlock = null;
      // When the transfer is not running, no block is read and the result carries a null block
      // with the current state.
      if (FileTransfer.State.RUNNING == fileTransfer.getState())
      {
        try
        {
          fileBlock = fileTransfer.getBlockToSend();
          // Progress is signalled only after a block was obtained; if getBlockToSend throws, this
          // call is skipped.
          fileTransfer.signalProgress();
        }
        catch (FileTransferFailedException ex)
        {
          RpcFileDownloadImpl.log.info("File download failed.", ex);
        }
      }
      this.updateRegistry(fileTransfer);
      return new ContinueDownloadResult(fileTransfer.getState(), fileBlock);
    }

    public virtual CompleteDownloadResult completeDownload(
      string fileTransferId)
    {
      OutgoingFileTransfer fileTransfer = (OutgoingFileTransfer) this.fileTransferRegistry.getFileTransfer(fileTransferId);
      if (fileTransfer == null)
        return new CompleteDownloadResult(FileTransfer.State.TRANSFER_NOT_FOUND, null);
      FileEnd fileEnd = null;
      if (FileTransfer.State.RUNNING == fileTransfer.getState())
      {
        try
        {
          fileEnd = fileTransfer.getEndToSend();
          // If completion moves the state away from running, updateRegistry below removes the
          // transfer.
          fileTransfer.completeTransfer();
        }
        catch (FileTransferFailedException ex)
        {
          RpcFileDownloadImpl.log.info("File download failed.", ex);
        }
      }
      this.updateRegistry(fileTransfer);
      return new CompleteDownloadResult(fileTransfer.getState(), fileEnd);
    }

    /// <summary>
    /// An unknown or already removed id is ignored, and no result is returned to the caller.
    /// </summary>
    public virtual void cancelDownload(string fileTransferId)
    {
      OutgoingFileTransfer fileTransfer = (OutgoingFileTransfer) this.fileTransferRegistry.getFileTransfer(fileTransferId);
      if (fileTransfer == null)
        return;
      fileTransfer.cancelFromClientAndSendEvent();
      this.updateRegistry(fileTransfer);
    }
  }
}
