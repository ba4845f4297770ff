/*
 * Declares an empty test class with no fixture attribute and no members, so it holds no tests. Its
 * usings match those of the other entity status field fixtures.
 */
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Extensions;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Controls.EntityStatusFields;
using CYTEREN.UI.Views.Chats;
using CYTEREN.UI.Various;
using Directory = System.IO.Directory;

namespace CYTEREN.UI.UnitTests.Controls.EntityStatusFields;

public class SendFaxEntityStatusFieldViewModelTests
{
}
