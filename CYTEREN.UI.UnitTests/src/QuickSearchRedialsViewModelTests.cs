/*
 * Checks that the quick search redials view model exposes the entries of the call list service's
 * redial stream. A mocked service hands out a list seeded with one entry, and the test expects one
 * redial once the test scheduler has run.
 */
using System;
using System.Reactive.Concurrency;
using de.cyteren.integration.uci.java.v30.types;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.ViewModels;
// ReSharper disable All

namespace CYTEREN.UI.UnitTests;

[TestFixture]
public class QuickSearchRedialsViewModelTests
{
    [Test]
    public void RedialsSubscription_ReturnOneRedial()
    {
        new TestScheduler().With(scheduler =>
        {
            var callListEntries = new SourceList<UciCallListEntry>();
            callListEntries.Add(new UciCallListEntry(new CallListEntry(), null!));
            var callLIstServiceMock = new Mock<ICallListService>();
            callLIstServiceMock.Setup(x => x.ConnectRedials()).Returns(callListEntries.Connect());
            var redialsViewModel = new QuickSearchRedialsViewModel(callLIstServiceMock.Object, scheduler);
            // Runs work queued on the scheduler up to tick 1 before Redials is checked.
            scheduler.AdvanceTo(1);
            Assert.That(redialsViewModel.Redials, Has.Count.EqualTo(1));
        });
    }
}
