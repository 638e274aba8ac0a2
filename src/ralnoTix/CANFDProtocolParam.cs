namespace ralnoTix
{
    // CAN FD bit timing handed between CANFDProtocolConfig and its owner: N* is the arbitration
    // phase, D* the data phase.
    public class CANFDProtocolParam
    {
        public int NBS1;
        public int NBS2;
        public int NBRP;
        public int NbaudRate;
        public int NSamplePoint;

        public int DBS1;
        public int DBS2;
        public int DBRP;
        public int DbaudRate;
        public int DSamplePoint;
    }
}
