namespace Tiger
{
    public partial class FormMain
    {
        /// <summary>
        /// ILockableForm: nothing in this form depends on a lock change.
        /// </summary>
        public void LockChanged()
        {
        }
    }
}
