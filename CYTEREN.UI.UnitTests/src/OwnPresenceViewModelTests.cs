/*
 * Tests that OwnPresenceViewModel picks up a UciUserState update and fills its avatar, telephony,
 * do-not-disturb and chat presence properties. OneTimeSetUp creates the avatar hash and the call
 * and redirect service mocks once. SetUp builds a new TestScheduler, user state and view model for
 * each test. Both tests schedule one Update at tick 1 and check that the defaults still hold at
 * tick 0. They then step the scheduler tick by tick, checking properties as they go.
 */
using System;
using System.Reactive.Concurrency;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.values;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.ViewModels;
using de.cyteren.integration.uci.java.v30.types;
using DynamicData;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Redirect;

namespace CYTEREN.UI.UnitTests;

[TestFixture]
public class OwnPresenceViewModelTests
{
    /// <summary>
    /// A new Guid string is made once per fixture; only a lookup with exactly this hash gets the
    /// test image from the call service mock.
    /// </summary>
    private string _avatarHash = null!;
    private Mock<IUciCallService> _uciCallServiceMock = null!;
    private Mock<IUciRedirectService> _uciRedirectServiceMock = null!;
    private UciUserState _uciUserState = null!;
    private OwnPresenceViewModel _viewModel = null!;
    private TestScheduler _scheduler = null!;
        
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        _avatarHash = Guid.NewGuid().ToString();
            
        _uciCallServiceMock = new Mock<IUciCallService>();
        _uciRedirectServiceMock = new Mock<IUciRedirectService>();
            
        // Returns is given a single connection, built here, so every Connect call in every test
        // gets the same observable over one empty list.
        _uciRedirectServiceMock.Setup(x => x.Connect())
            .Returns(new SourceList<UciRedirectSetting>().Connect());
    }
    
    [SetUp]
    public void SetUp()
    {
        _scheduler = new TestScheduler();
        _uciUserState = new UciUserState();
        // The view model takes the user state object itself, so a later Update on _uciUserState is
        // how the tests feed it data.
        _viewModel = new OwnPresenceViewModel(_uciUserState, _uciCallServiceMock.Object, _uciRedirectServiceMock.Object, _scheduler);
    }

    [Test]
    public async Task EnqueueUciConnectionStateEvent_UpdatesOwnPresence()
    {
        // Arrange
        System.Windows.Media.ImageSource expectedAvatarImage = new System.Windows.Media.Imaging.BitmapImage();
        var expectedTelephonyState = TelephonyUserState.Available;
        var expectedTelephonyStateText = LocalizationResource.EnumTelephonyUserStateAvailable;

        var expectedChatPresenceText = LocalizationResource.EnumXmppPresenceStateAvailable;

        // Moq uses the most recent matching setup, so each test's setup here replaces the one an
        // earlier test left on this shared mock. Awaiting Task.FromResult just yields the image
        // itself.
        _uciCallServiceMock.Setup(x => x.GetImageSourceOfHashAsync(_avatarHash))
            .ReturnsAsync(await Task.FromResult(expectedAvatarImage));

        // The update waits until tick 1, so the state at tick 0 shows the view model's starting
        // values.
        _scheduler.Schedule(TimeSpan.FromTicks(1), () =>
        {
            // Act
            var userStateData = new UserState();
            // ACTIVE telephony is expected to read back as TelephonyUserState.Available below.
            userStateData.setTelephonyState(TelephonyState.ACTIVE);
            userStateData.setChatPresence(ChatPresence.AVAILABLE);
            userStateData.setDoNotDisturbSetting(true);
            userStateData.setAvatarHash(_avatarHash);

            _uciUserState.Update(userStateData);
        });
    
        // Tick 0 runs nothing that is due at tick 1, so all three properties must still be at
        // their defaults.
        _scheduler.AdvanceTo(0);

        // Assert

        Assert.That(_viewModel.AvatarImage, Is.Null);
        Assert.That(_viewModel.TelephonyState, Is.EqualTo(default(TelephonyUserState)));
        Assert.That(_viewModel.DoNotDisturb, Is.False);
            
        // At tick 1 the update runs. The mocked lookup returns an image for this hash, so
        // AvatarImage must be set by now.
        _scheduler.AdvanceTo(1);
            
        Assert.That(_viewModel.AvatarImage, Is.Not.Null);
            
            
        // Each later step only requires that the checked value is in place by that tick, not that
        // it changed at that tick.
        _scheduler.AdvanceTo(2);
        
        Assert.That(_viewModel.TelephonyState, Is.EqualTo(expectedTelephonyState));
            
        
        _scheduler.AdvanceTo(3);
       
        // By tick 3 every property must reflect the update: do-not-disturb true, and the texts
        // taken from the available entries of LocalizationResource.
        Assert.That(_viewModel.DoNotDisturb, Is.True);
        Assert.That(_viewModel.TelephonyStateText, Is.EqualTo(expectedTelephonyStateText));
        Assert.That(_viewModel.ChatPresenceText, Is.EqualTo(expectedChatPresenceText));
        Assert.That(_viewModel.ChatPresenceImage, Is.Not.Null);
    }
    
    [Test]
    public async Task EnqueueUciUserStateEvent_UpdatesOwnPresence()
    {
        // Arrange
        System.Windows.Media.ImageSource expectedAvatarImage = new System.Windows.Media.Imaging.BitmapImage(); 
        var expectedTelephonyState = TelephonyUserState.Available;
        var expectedTelephonyStateText = LocalizationResource.EnumTelephonyUserStateAvailable;
        
        var expectedChatPresenceText = LocalizationResource.EnumXmppPresenceStateAvailable;
        
        
        _uciCallServiceMock.Setup(x => x.GetImageSourceOfHashAsync(_avatarHash))
            .ReturnsAsync(await Task.FromResult(expectedAvatarImage));
        
        // This runs the same update with the same tick-by-tick checks as the test above.
        _scheduler.Schedule(TimeSpan.FromTicks(1), () =>
        {
            var userStateData = new UserState();
            userStateData.setTelephonyState(TelephonyState.ACTIVE);
            userStateData.setChatPresence(ChatPresence.AVAILABLE);
            userStateData.setDoNotDisturbSetting(true);
            userStateData.setAvatarHash(_avatarHash);
            _uciUserState.Update(userStateData);
        });
    
        // The defaults must hold until the tick-1 update runs.
        _scheduler.AdvanceTo(0);
        
        // Assert

        Assert.That(_viewModel.AvatarImage, Is.Null);
        Assert.That(_viewModel.TelephonyState, Is.EqualTo(default(TelephonyUserState)));
        Assert.That(_viewModel.DoNotDisturb, Is.False);
            
        _scheduler.AdvanceTo(1);
            
        Assert.That(_viewModel.AvatarImage, Is.Not.Null);
            
            
        _scheduler.AdvanceTo(2);
        
        Assert.That(_viewModel.TelephonyState, Is.EqualTo(expectedTelephonyState));
            
        
        _scheduler.AdvanceTo(3);
     
        Assert.That(_viewModel.DoNotDisturb, Is.True);
        Assert.That(_viewModel.TelephonyStateText, Is.EqualTo(expectedTelephonyStateText));
        Assert.That(_viewModel.ChatPresenceText, Is.EqualTo(expectedChatPresenceText));
        Assert.That(_viewModel.ChatPresenceImage, Is.Not.Null);
    }
}
