using NLog;
using NUnit.Framework;
using CYTEREN.Domain.Models.Calls;

namespace CYTEREN.Domain.IntegrationTests;

/// <summary>
///     Base of the integration tests against a phone server: one TestClient per login id of the fixture,
///     logged in once for all its tests. The server's address comes from the run setting "NetworkHost" or
///     the environment variable CYTEREN_NETWORK_HOST, never from the fixture; without either the fixture's
///     tests are skipped.
/// </summary>
public abstract class IntegrationTestsBase
{
    private const string NetworkHostParameter = "NetworkHost";
    private const string NetworkHostVariable = "CYTEREN_NETWORK_HOST";
    private const int LoginTimeoutSeconds = 30;
    private const int CleanUpTimeoutSeconds = 10;

    private readonly string[] _loginIds;
    private readonly string _password;

    protected Logger Logger { get; }

    /// <summary>The logged in clients, in the order of the fixture's login ids.</summary>
    protected List<TestClient> TestClients { get; } = new();

    /// <summary>The fixture's network host is not used: only the server that the run names is reached.</summary>
    protected IntegrationTestsBase(string networkHost, string[] loginIds, string password)
    {
        _loginIds = loginIds;
        _password = password;
        Logger = LogManager.GetLogger(GetType().FullName);
    }

    public virtual void OneTimeSetUp()
    {
        var networkHost = TestContext.Parameters.Get(NetworkHostParameter);
        if (string.IsNullOrEmpty(networkHost))
        {
            networkHost = Environment.GetEnvironmentVariable(NetworkHostVariable);
        }

        if (string.IsNullOrEmpty(networkHost))
        {
            Assert.Ignore($"No phone server set: give the run setting '{NetworkHostParameter}' or the environment variable {NetworkHostVariable}.");
        }

        TestClients.AddRange(_loginIds.Select(loginId => new TestClient(networkHost, loginId, _password)));
        Task.WhenAll(TestClients.Select(testClient => testClient.LoginAsync(LoginTimeoutSeconds))).GetAwaiter().GetResult();
    }

    public virtual void OneTimeTearDown()
    {
        TestClients.ForEach(testClient => testClient.Dispose());
        TestClients.Clear();
    }

    public virtual Task SetUp()
    {
        Logger.Info(TestContext.CurrentContext.Test.Name);
        return Task.CompletedTask;
    }

    /// <summary>Calls that a test left behind are hung up, so the next test starts without calls.</summary>
    public virtual async Task TearDown()
    {
        foreach (var testClient in TestClients.Where(testClient => testClient.CallGroupObservableCollection.Count > 0))
        {
            testClient.HangupAllCalls();
            await testClient.WaitForCallGroupCount(0, CleanUpTimeoutSeconds);
        }
    }

    public virtual void LoginTest()
    {
        Assert.AreEqual(_loginIds.Length, TestClients.Count);
        TestClients.ForEach(testClient => Assert.IsTrue(testClient.IsLoggedIn, $"{testClient.LoginId} is not logged in"));
    }

    /// <summary>The two participants are the two ends of one call: each one's peer number is the other's own number.</summary>
    protected static void AssertArePeers(CallParticipant first, CallParticipant second)
    {
        Assert.AreEqual(first.OwnNumber, second.PeerNumber, "Own number of the first and peer number of the second participant");
        Assert.AreEqual(first.PeerNumber, second.OwnNumber, "Peer number of the first and own number of the second participant");
    }
}
