/*
 * Defines a duplex WCF contract for remote controls and the enum of control ids it uses. Both
 * directions share one message shape, a RemoteControlEnum id with an int value, so the client's
 * pushValue and the service's callback pushValue use the same numbering. The contract requires a
 * session and names IRemotecontrolCallback as its callback, so the channel must be opened duplex
 * with an implementation of that interface.
 */
namespace ObdeTro {
    using System.ServiceModel;
    using System.ServiceModel.Channels;


    /// <summary>
    /// Ids run without gaps from 0 to 107, and the EFIS2 block repeats the EFIS1 block in the same
    /// order 21 places later: S_EFIS1_WXR = 37 and S_EFIS2_WXR = 58, E_EFIS1_BARO = 57 and
    /// E_EFIS2_BARO = 78. Every number is explicit, so a new member needs an unused value, 108
    /// being the next free one, and changing a number changes what both sides of pushValue mean by
    /// it.
    /// </summary>
    internal enum RemoteControlEnum : int {
        G_TQ_ATLeftPower = 0,
        G_TQ_ATRightPower = 1,
        G_TQ_TRIMUP = 2,
        G_TQ_TRIMDOWN = 3,
        S_TQ_TOGA = 4,
        S_TQ_AT_DISENGAGE = 5,
        S_TQ_CUTOFF1 = 6,
        S_TQ_CUTOFF2 = 7,
        S_TQ_HORNCUTOUT = 8,
        S_MCP_N1 = 9,
        S_MCP_SPEED = 10,
        S_MCP_AT = 11,
        S_MCP_VNAV = 12,
        S_MCP_LVLCHANGE = 13,
        S_MCP_HDG_SEL = 14,
        S_MCP_LNAV = 15,
        S_MCP_VORLOC = 16,
        S_MCP_APP = 17,
        S_MCP_ALTHOLD = 18,
        S_MCP_VS = 19,
        S_MCP_CMDA = 20,
        S_MCP_CMDB = 21,
        S_MCP_CWSA = 22,
        S_MCP_CWSB = 23,
        S_MCP_AP_DISENGAGE = 24,
        S_MCP_FD1 = 25,
        S_MCP_FD2 = 26,
        S_MCP_CO = 27,
        S_MCP_BANK_LIMIT = 28,
        S_MCP_SI = 29,
        S_MCP_AI = 30,
        V_MCP_SPEED = 31,
        V_MCP_HEADING = 32,
        V_MCP_ALT = 33,
        V_MCP_VS = 34,
        V_MSP_CRS1 = 35,
        V_MCP_CRS2 = 36,
        S_EFIS1_WXR = 37,
        S_EFIS1_STA = 38,
        S_EFIS1_WPT = 39,
        S_EFIS1_ARPT = 40,
        S_EFIS1_DATA = 41,
        S_EFIS1_POS = 42,
        S_EFIS1_TERR = 43,
        S_EFIS1_TFC = 44,
        S_EFIS1_CTR = 45,
        S_EFIS1_FPV = 46,
        S_EFIS1_METERS = 47,
        S_EFIS1_SEL1 = 48,
        S_EFIS1_SEL2 = 49,
        S_EFIS1_MODE = 50,
        S_EFIS1_RANGE = 51,
        S_EFIS1_BAROMODE = 52,
        S_EFIS1_MINSMODE = 53,
        S_EFIS1_BAROSTD = 54,
        S_EFIS1_MINSRESET = 55,
        E_EFIS1_MINIMUMS = 56,
        E_EFIS1_BARO = 57,
        S_EFIS2_WXR = 58,
        S_EFIS2_STA = 59,
        S_EFIS2_WPT = 60,
        S_EFIS2_ARPT = 61,
        S_EFIS2_DATA = 62,
        S_EFIS2_POS = 63,
        S_EFIS2_TERR = 64,
        S_EFIS2_TFC = 65,
        S_EFIS2_CTR = 66,
        S_EFIS2_FPV = 67,
        S_EFIS2_METERS = 68,
        S_EFIS2_SEL1 = 69,
        S_EFIS2_SEL2 = 70,
        S_EFIS2_MODE = 71,
        S_EFIS2_RANGE = 72,
        S_EFIS2_BAROMODE = 73,
        S_EFIS2_MINSMODE = 74,
        S_EFIS2_BAROSTD = 75,
        S_EFIS2_MINSRESET = 76,
        E_EFIS2_MINIMUMS = 77,
        E_EFIS2_BARO = 78,
        I_MCP_AT = 79,
        I_MCP_N1 = 80,
        I_MCP_SPEED = 81,
        I_MCP_LEVEL_CHANGE = 82,
        I_MCP_HDG_SEL = 83,
        I_MCP_LNAV = 84,
        I_MCP_VORLOC = 85,
        I_MCP_APP = 86,
        I_MCP_ALT_HOLD = 87,
        I_MCP_VS = 88,
        I_MCP_CMDA = 89,
        I_MCP_CMDB = 90,
        I_MCP_CWSA = 91,
        I_MCP_CWSB = 92,
        I_MCP_FCCA = 93,
        I_MCP_FCCB = 94,
        I_MCP_VNAV = 95,
        G_MCP_PITCH_CMD = 96,
        G_MCP_PITCH_CWS = 97,
        G_MCP_ROLL_CMD = 98,
        G_MCP_ROLL_CWS = 99,
        S_YOKE_AP_DISCONNECT = 100,
        S_TQ_STAB_CUTOUT_MAIN = 101,
        S_TQ_STAB_CUTOUT_AUTOPILOT = 102,
        S_PEDESTAL_STAB_TRIM_OVERRIDE = 103,
        E_MCP_SPEED_ENCODER = 104,
        E_MCP_VS_ENCODER = 105,
        N_THROTTLE_LEFT = 106,
        N_THROTTLE_RIGHT = 107,
    }
    
    [System.ServiceModel.ServiceContractAttribute(SessionMode=System.ServiceModel.SessionMode.Required, CallbackContract=typeof(IRemotecontrolCallback), ConfigurationName="ObdeTro.IRemoteControl")]
    internal interface IRemoteControl {
        
        /// <summary>
        /// guard and pushValue are one-way, so neither waits for the service nor reports its
        /// failures; subscribe is the only operation here whose caller gets a result back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void guard();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void pushValue(ObdeTro.RemoteControlEnum id, int value);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool subscribe();
    }
    
    /// <summary>
    /// Its single pushValue matches IRemoteControl.pushValue, so values coming back use the same id
    /// numbering and int values as values sent out.
    /// </summary>
    internal interface IRemotecontrolCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true)]
        void pushValue(ObdeTro.RemoteControlEnum id, int value);
    }
}
