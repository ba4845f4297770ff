using CYTEREN.Domain.Utils;
using CYTEREN.Localization;
using System;
using IO.Swagger.Model;

namespace CYTEREN.Domain.Models.Conferences;

/// <summary>
/// Wraps a scheduled conference from the REST interface and adds local state such as IsLead and
/// Summary.
/// </summary>
public class RestManagedConference
{
   private readonly ManagedConference _managedConference;

   #region Managed Conference Properties

   /// <summary>
   /// A missing conference id maps to 0.
   /// </summary>
   public int Id => _managedConference.ConferenceId ?? default;

   public string Name => _managedConference.Name;

   /// <summary>
   /// Direct enum cast, so RestOccurence must keep the same numeric values as OccurrenceEnum.
   /// </summary>
   public RestOccurence Occurrence => (RestOccurence)_managedConference.Occurrence;

   /// <summary>
   /// A missing start time becomes timestamp 0, which is converted to local time rather than
   /// rejected.
   /// </summary>
   public DateTime StartTime => TimeUtils.JavaTimeStampToLocalDateTime(_managedConference.StartTime ?? 0);

   public List<ManagedConferenceParticipant> Participants => _managedConference.Participants;

   #endregion

   public bool IsOccurenceMultiple => Occurrence != RestOccurence.Once;

   /// <summary>
   /// Accessible only when a summary exists, is active and is not marked terminated; a null summary
   /// gives false.
   /// </summary>
   public bool ConferenceAccessible => Summary?.IsActive == true && Summary.IsTerminated != true;

   public bool IsLead { get; set; }

   /// <summary>
   /// This reads Summary without a null check, so it throws when no summary has been set.
   /// </summary>
   public bool IsTerminated => Summary.IsTerminated == true;

   public ManagedConferenceSummary Summary { get; set; }

   public RestManagedConference()
   {
      // A new conference gets the default localized name, no participants, a single occurrence and
      // a start time 5 minutes from now.
      _managedConference = new ManagedConference { Name = LocalizationResource.ConferencesDefaultConferenceName, Participants = new List<ManagedConferenceParticipant>(), StartTime = DateTime.Now.AddMinutes(5).ToJavaTimeStamp(), Occurrence = ManagedConference.OccurrenceEnum.ONCE };
   }

   public RestManagedConference(RestManagedConference restManagedConference)
   {
      // Shares the same underlying conference object, so changes through either wrapper affect
      // both.
      _managedConference = restManagedConference._managedConference;
   }

   /// <summary>
   /// Initalisiert eine neue Konferenz aus der bereitgestellten <see cref="ManagedConference"/>. Respektive initialisiert eine neue <see cref="ManagedConference"/> für einen bestimmten Benutzer.
   /// </summary>
   /// <param name="managedConference">Die System-Konferenz.</param>
   /// <param name="userId">Der benutzer für den die Konferenz initialisiert werden soll.</param>
   internal RestManagedConference(ManagedConference managedConference, int? userId)
   {
      _managedConference = managedConference;
      // The user leads only when found among the participants as a moderator; an unknown or null
      // user gives false.
      IsLead = managedConference.Participants.FirstOrDefault(x => x.UserId == userId)?.IsModerator == true;
   }

   /// <summary>
   ///    Erstellt anhand der in den Parametern bereitgestellten Eigenschaften eine neue Konferenz vom Typ <see cref="ManagedConference" />.
   /// </summary>
   /// <param name="conferenceName">Der Name der Konferenz.</param>
   /// <param name="restOccurence">Der Wiederholungszyklus der Konferenz.</param>
   /// <param name="participants">Die Teilnehmer der Konferenz.</param>
   /// <param name="startTime">Der Zeitpunkt an dem die Konferenz stattfinden soll.</param>
   /// <param name="emailBody">Der Text für die E-Mail-Benachrichtigung.</param>
   /// <returns>
   ///    Die von der <see cref="RestManagedConference" /> in eine echte <see cref="ManagedConference" /> umgewandelte
   ///    <see cref="ManagedConference" />.
   /// </returns>
   public ManagedConference ChangeManagedConference(string conferenceName, RestOccurence restOccurence, List<ManagedConferenceParticipant> participants, DateTime startTime, string emailBody)
   {
      // Changes the wrapped object in place and returns it, so every wrapper sharing it sees the
      // new values.
      _managedConference.Name = conferenceName;
      _managedConference.Occurrence = (ManagedConference.OccurrenceEnum)restOccurence;
      _managedConference.StartTime = startTime.ToJavaTimeStamp();
      _managedConference.Participants = participants;
      _managedConference.EMailBody = emailBody;
      return _managedConference;
   }
}
