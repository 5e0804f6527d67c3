namespace TerraActivator.Control
{
    /// <summary>
    /// Výsledok panelu sprievodcu: jeho typ, stav a správa pre používateľa.
    /// </summary>
    public class AFormResult
    {
        public AFormResult(AFormType type, bool runAsync)
        {
            Type = type;
            RunAsync = runAsync;
            Message = new ActivatorMsg(string.Empty, null, MsgType.None);
        }

        public AFormType Type { get; private set; }
        public bool RunAsync { get; private set; }
        public ActivatorStatus State { get; set; }
        public ActivatorMsg Message { get; set; }
        public string LicensePath { get; set; }
    }
}
