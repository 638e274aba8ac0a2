namespace ralnoTix
{
    // LIN settings handed between LINProtocolConfig and its owner.
    public class LINProtocolParam
    {
        public int baudRate;
    }
}
