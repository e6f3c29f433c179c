namespace ADManager.Classes
{
    /// <summary>
    /// Names shown in the program's titles and alerts.
    /// </summary>
    public static class MessageClass
    {
        public static string CompanyName = "PrinoVex";
        public static string AppTitle = "PrinoVex AD Manager";
    }
}
