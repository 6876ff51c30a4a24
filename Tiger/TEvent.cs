namespace Tiger
{
    public class TEvent
    {
        ///<Summary>
        ///An event to notify main form
        ///</Summary>
        public event TEventHandler Notify;

        ///<Summary>
        ///Raise notification event
        ///</Summary>
        public void Raise(TEventArgs args)
        {
            // Raising with no subscribers does nothing; handlers run on the calling thread.
            if (Notify != null) Notify(args);
        }
    }
}
