namespace SolvaRia.Headsets.Headsets
{
	/// <summary>
	/// Defines which headset vendors should be considered.
	/// If not all vendors are supported, then initialisation time is reduced, so please disable not required vendors.
	/// Note: You need to provide the dll libs for the enabled vendors 
	/// </summary>
    public class SupportedHeadsets
    {
	    /// <summary>
	    /// Controls whether Jabra headsets will be considered or not (needs Jabra.NET.Sdk.dll)
	    /// </summary>
	    public bool EnableJabra { get; set; }
	    
	    /// <summary>
	    /// Controls whether EPOS headsets should be considered or not (needs CP_P_SDK.dll)
	    /// </summary>
	    public bool EnableEpos { get; set; }
	    
	    /// <summary>
	    /// Controls whether Poly headsets should be considered or not (needs Interop.Plantronics.dll)
	    /// </summary>
	    public bool EnablePoly { get; set; }
	    
	    /// <summary>
	    /// Controls whether Yealink headsets should be considered or not (needs YealinkUsbSDK.dll)
	    /// </summary>
	    public bool EnableYealink { get; set; }
	    
	    /// <summary>
	    /// Controls whether Gigaset headsets should be considered or not (needs nothing beyond the already used libs)
	    /// </summary>
	    public bool EnableGigaset { get; set; }
	    /// <summary>
	    /// By default every vendor is enabled, so each one's library must be present unless it is
	    /// switched off.
	    /// </summary>
	    public SupportedHeadsets()
	    {
		    EnableJabra = true;
		    EnableEpos = true;
		    EnablePoly = true;
		    EnableYealink = true;
		    EnableGigaset = true;
	    }
    }
}
