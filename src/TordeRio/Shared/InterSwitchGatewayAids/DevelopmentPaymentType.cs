namespace TordeRio.Shared.InterSwitchGatewayAids
{
    /// <summary>
    /// Gateway names as plain strings, compared against the gateway names the app uses.
    /// </summary>
    public class DevelopmentPaymentType
    {
        public string REMITAPaymentService = "REMITA";
        public string INTERSWITCHPaymentService = "INTERSWITCH";
        public string FidelityBankPaymentService = "FIDELITYBANK";
    } 
}
