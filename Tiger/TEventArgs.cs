/*
 * Carries the payload that TEvent.Raise hands to TEventHandler subscribers: a read-only message,
 * source and category, plus From and To strings callers may set afterwards.
 */
using System;
using System.Windows.Forms;

namespace Tiger
{
    public class TEventArgs : EventArgs
    {
        public enum EventSource
        {
            UNKNOWN,
            MAIN
        }


        public enum EventCategory
        {
            UNKNOWN,
            ERROR,
            WARNING,
            INFO,
            STATE
        }

        EventCategory _Category;
        public EventCategory Category { get { return _Category; } }

        EventSource _Source;
        public EventSource Source { get { return _Source; } }

        /// <summary>
        /// Set only by a constructor, so it never changes after creation.
        /// </summary>
        string message;
        public string Message { get { return message; } }

        string from;
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        string to;
        public string To
        {
            get { return to; }
            set { to = value; }
        }

        /// <summary>
        /// Used when the caller knows only the text; source and category both become UNKNOWN.
        /// </summary>
        public TEventArgs(string message)
        {
            _Category = EventCategory.UNKNOWN;
            _Source = EventSource.UNKNOWN;
            this.message = message;
            // From and To start as empty strings rather than null in both constructors.
            from = "";
            to = "";
        }

        public TEventArgs(EventSource source, EventCategory category, string message)
        {
            _Source = source;
            _Category = category;
            this.message = message;
            from = "";
            to = "";
        }
    }
}
