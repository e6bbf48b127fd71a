namespace quickSMTP
{
    /// <summary>
    /// How the queue tab groups its rows.
    /// </summary>
    enum QueueGroupBy { None, Id, Date, Receipient, Sender, Status }
}
