/*
 * NUnit tests for EntityStatusViewModel that run it against Moq mocks of the UCI function key, UCI
 * call and phone services on a Microsoft.Reactive.Testing TestScheduler. Each test builds a
 * FunctionKey with its UserState from the UCI value types, wraps it in a UciFunctionKey and
 * constructs the view model in the RingingEntities group with the scheduler. The view model's
 * asynchronous loads finish only as virtual time moves forward. So each test advances the
 * scheduler before asserting on call info, avatar or redirections.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reactive.Concurrency;
using System.Windows.Media.Imaging;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using Moq.Language;
using Moq.Language.Flow;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Services.Gui.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.UnitTests.Utils;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.UnitTests.Controls;

/// <summary>
/// Every test creates its own scheduler, key and mocks, so no state carries over between tests and
/// they can run in any order.
/// </summary>
[TestFixture]
public class EntityStatusViewModelTests
{
    /// <summary>
    /// Expects that executing CommandSetCallInfos asks the function key service for call info and
    /// exposes the number of the single returned entry as UciCallInfo.Number.
    /// </summary>
    [Test]
    public void GetUciCallInfo_Ringing_ReturnsNotEmptyNumber()
    {
        // ReactiveUI.Testing's With installs the TestScheduler as ReactiveUI's schedulers for the
        // duration of the lambda, so nothing here runs until the scheduler is advanced.
        new TestScheduler().With(scheduler =>
        {
            // given
            const string number = "1234";
            var userState = new UserState();
            // A ringing busy-lamp-field key in the FLASHY state is the condition this test names.
            userState.setTelephonyState(TelephonyState.RINGING);
            var functionKey = new FunctionKey();
            functionKey.setType(FunctionKeyType.BUSY_LAMP_FIELD);
            functionKey.setUserState(userState);
            functionKey.setState(FunctionKeyState.FLASHY);
            
            var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
            // It.IsAny<string> accepts whatever key argument the view model passes, so the test
            // does not depend on the empty string given to UciFunctionKey.
            uciFunctionKeyServiceMock.Setup(x => x.GetCallInfoForKeyAsync(It.IsAny<string>()))
                .ReturnsAsync(new List<UciCallInfo>()
                {
                    new()
                    {
                        Number = number
                    }
                });
            
            // The key and the view model share one function key service mock, so either may be the
            // one that triggers the call-info request.
            var uciFunctionKey = new UciFunctionKey(functionKey, string.Empty, uciFunctionKeyServiceMock.Object);
            var uciCallServiceMock = new Mock<IUciCallService>();
            var phoneServiceMock = new Mock<IPhoneService>();
            // when
            var entityStatusViewModel = new EntityStatusViewModel(uciFunctionKey,
                EntityStatusGroup.RingingEntities,
                uciCallServiceMock.Object,
                uciFunctionKeyServiceMock.Object,
                phoneServiceMock.Object,
                scheduler);

            // Execute on a ReactiveCommand returns a cold observable, so Subscribe is what
            // actually runs it. Scheduling it at tick 1 keeps the execution inside virtual time.
            scheduler.Schedule(TimeSpan.FromTicks(1),
                () => entityStatusViewModel.CommandSetCallInfos.Execute().Subscribe());

            // Moving to tick 4 lets the execution at tick 1 and the continuations it queues
            // complete before the assertion reads UciCallInfo.
            scheduler.AdvanceTo(4);
            // Then
            Assert.That(entityStatusViewModel.UciCallInfo.Number, Is.EqualTo(number));
        });
    }

    [Test]
    public void FindAvatar_WithAvatarHash_ReturnsBitmapImage()
    {
        new TestScheduler().With(scheduler =>
        {
            // Given
            var avatarHash = Guid.NewGuid().ToString();
            // The mock hands back this exact instance, so the later Is.EqualTo compares against
            // the object the view model received.
            var expectedBitMapImage = new BitmapImage();
            var userState = new UserState();
            userState.setAvatarHash(avatarHash);
            var functionKey = new FunctionKey();
            functionKey.setImageHash(avatarHash);
            functionKey.setType(FunctionKeyType.BUSY_LAMP_FIELD);
            functionKey.setUserState(userState);
            var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
            var uciFunctionKey = new UciFunctionKey(functionKey, string.Empty, uciFunctionKeyServiceMock.Object);
            var uciCallServiceMock = new Mock<IUciCallService>();
            // The setup matches only the exact avatarHash, so the test also checks that the view
            // model asks for the hash held by the key.
            uciCallServiceMock.Setup(x =>
                    x.GetImageSourceOfHashAsync(avatarHash))
                .ReturnsAsync(expectedBitMapImage);
            var phoneServiceMock = new Mock<IPhoneService>();
            // When
            var entityStatusViewModel = new EntityStatusViewModel(uciFunctionKey,
                EntityStatusGroup.RingingEntities,
                uciCallServiceMock.Object,
                uciFunctionKeyServiceMock.Object,
                phoneServiceMock.Object,
                scheduler);
            // Then
            Assert.That(entityStatusViewModel.Avatar, Is.Null);
            // Avatar is null straight after construction. One tick is enough for the image lookup
            // to complete and Avatar to be set.
            scheduler.AdvanceTo(1);
            Assert.That(entityStatusViewModel.Avatar,
                Is.EqualTo(expectedBitMapImage));
        });
    }

    [Test]
    public void FindAvatar_WithoutAvatarHash_ReturnsBitmapImage()
    {
        new TestScheduler().With(scheduler =>
        {
            // Given
            var functionKey = new FunctionKey();
            // No image hash, type or user state is set, so the key carries nothing to look an
            // avatar up by.
            functionKey.setImageHash(null);
            var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
            var uciFunctionKey = new UciFunctionKey(functionKey, string.Empty, uciFunctionKeyServiceMock.Object);
            // No image setup exists on this mock, yet the test still expects a non-null Avatar,
            // the view model's own result when no hash is present.
            var uciCallServiceMock = new Mock<IUciCallService>();
            var phoneServiceMock = new Mock<IPhoneService>();
            // When
            var entityStatusViewModel = new EntityStatusViewModel(uciFunctionKey,
                EntityStatusGroup.RingingEntities,
                uciCallServiceMock.Object,
                uciFunctionKeyServiceMock.Object,
                phoneServiceMock.Object,
                scheduler);
            // Then
            Assert.That(entityStatusViewModel.Avatar, Is.Null);
            scheduler.AdvanceToMs(150);
            Assert.That(entityStatusViewModel.Avatar,
                Is.Not.Null);
        });
    }

    /// <summary>
    /// The service returns an ALWAYS setting, but the user's redirect-always flag is off. The test
    /// expects that flag alone to leave UciRedirections empty.
    /// </summary>
    [Test]
    public void GetRedirectInfo_NotRedirectAlways_ReturnsZeroRedirectSettings()
    {
        new TestScheduler().With(scheduler =>
        {
            // Given
            var redirectSettingEntity = new RedirectSetting();
            redirectSettingEntity.setDestinationType(RedirectSettingDestinationType.PHONENUMBER);
            redirectSettingEntity.setType(RedirectSettingType.ALWAYS);
            var userState = new UserState();
            userState.setRedirectAlwaysActive(false);
            var functionKey = new FunctionKey();
            functionKey.setType(FunctionKeyType.BUSY_LAMP_FIELD);
            functionKey.setUserState(userState);
            
            var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
            uciFunctionKeyServiceMock.Setup(x =>
                    x.GetRedirectionSettingsForKeyAsync(It.IsAny<string>()))
                .ReturnsAsync(new List<UciRedirectSetting>(){new(redirectSettingEntity)});
            var uciFunctionKey = new UciFunctionKey(functionKey, string.Empty, uciFunctionKeyServiceMock.Object);
            var uciCallServiceMock = new Mock<IUciCallService>();
            var phoneServiceMock = new Mock<IPhoneService>();
            // When
            var entityStatusViewModel = new EntityStatusViewModel(uciFunctionKey,
                EntityStatusGroup.RingingEntities,
                uciCallServiceMock.Object,
                uciFunctionKeyServiceMock.Object,
                phoneServiceMock.Object,
                scheduler);
            // After one tick the redirection load has had its chance to run, so an empty
            // collection reflects filtering and not a pending load.
            scheduler.AdvanceTo(1);
            // Then
            Assert.That(entityStatusViewModel.UciRedirections, Has.Count.EqualTo(expected: 0));
        });
    }
    
    /// <summary>
    /// The same setup as the previous test except that the redirect-always flag is on. The one
    /// setting from the mock should then appear in UciRedirections.
    /// </summary>
    [Test]
    public void GetRedirectInfo_RedirectAlways_ReturnsOneRedirectSetting()
    {
        new TestScheduler().With(scheduler =>
        {
            // Given
            var redirectSettingEntity = new RedirectSetting();
            redirectSettingEntity.setDestinationType(RedirectSettingDestinationType.PHONENUMBER);
            redirectSettingEntity.setType(RedirectSettingType.ALWAYS);
            var userState = new UserState();
            userState.setRedirectAlwaysActive(true);
            var functionKey = new FunctionKey();
            functionKey.setType(FunctionKeyType.BUSY_LAMP_FIELD);
            functionKey.setUserState(userState);
            
            var uciFunctionKeyServiceMock = new Mock<IUciFunctionKeyService>();
            uciFunctionKeyServiceMock.Setup(x =>
                x.GetRedirectionSettingsForKeyAsync(It.IsAny<string>())).ReturnsAsync(new List<UciRedirectSetting>(){new(redirectSettingEntity)});
            var uciFunctionKey = new UciFunctionKey(functionKey, string.Empty, uciFunctionKeyServiceMock.Object);
            var uciCallServiceMock = new Mock<IUciCallService>();
            var phoneServiceMock = new Mock<IPhoneService>();
            // When
            var entityStatusViewModel = new EntityStatusViewModel(uciFunctionKey,
                EntityStatusGroup.RingingEntities,
                uciCallServiceMock.Object,
                uciFunctionKeyServiceMock.Object,
                phoneServiceMock.Object,
                scheduler);
            // Advances to tick 2 before expecting the loaded setting in UciRedirections.
            scheduler.AdvanceTo(2);
            // Then
            Assert.That(entityStatusViewModel.UciRedirections, Has.Count.EqualTo(expected: 1));
        });
    }

    [Test]
    public void GrabCall_GrabCallExecuted()
    {
        new TestScheduler().With(scheduler =>
        {
            
        });
    }
}
