namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Client for events.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Requests the data for events for this player.
        /// The callback will be invoked with the response.
        /// </summary>
        /// <param name="source">The source of the events.</param>
        /// <param name="callback">Callback.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event with the passed in eventId and
        /// passes the result back to the callback.
        /// </summary>
        /// <param name="source">The source of the events.</param>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="callback">Callback.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the event by the specified number of steps.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
