using System;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using NUnit.Framework;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Utils;

namespace CYTEREN.UI.UnitTests;

[TestFixture]
public class WebViewUtilsTests
{
    /// <summary>
    /// The call group takes the server's call state as the web view widget and the call response
    /// URLs read it.
    /// </summary>
    [Test]
    public void ConnectedCall_MatchesWebViewSetToActive()
    {
        var call = new Call();
        call.setId(Guid.NewGuid().ToString());
        call.setCallerNumber("0301234");
        call.setState(CallState.CONNECTED);
        var callGroup = new CallGroup(call, "");

        Assert.That(WebViewUtils.IsCallMatching(callGroup.UciCallState, callGroup.IsOutbound, "0301234", WebViewCallDirection.Both, WebViewCallState.Active, null), Is.True);
    }
}
