/*
 * Declares display-mode enums, IRS alignment bits and the navigation mode list. Each enum numbers
 * its own members, so members with the same name differ between enums: LightTest is 3 in
 * MultiNavDisplayMode, 7 in RMPDisplayMode and 2 in RadioDisplayMode, and a value cast from one
 * enum to another lands on a different member.
 */
namespace ObdeTro {
    using System.ServiceModel;
    using System.ServiceModel.Channels;


    internal enum MultiNavDisplayMode : int {
        
        Off = 0,
        
        Normal = 1,
        
        Error = 2,
        
        LightTest = 3,
    }
    
    internal enum RMPDisplayMode : int {
        
        Off = 0,
        
        Dashed = 1,
        
        NAV = 2,
        
        HF = 3,
        
        Sense = 4,
        
        Data = 5,
        
        ADF = 6,
        
        LightTest = 7,
    }
    
    internal enum RadioDisplayMode : int {
        
        Off = 0,
        
        Normal = 1,
        
        LightTest = 2,
        
        TestFail = 3,
        
        TestPass = 4,
    }
    
    /// <summary>
    /// Beyond None (0), the members are single distinct bits (1, 2, 4), so they can be OR-ed
    /// together; a combined value such as HasAtt | HasPos = 3 matches no named member, so an
    /// equality test against one member misses it.
    /// </summary>
    internal enum IRSAlignType : int {
        
        None = 0,
        
        HasAtt = 1,
        
        HasPos = 2,
        
        HasHeading = 4,
    }
    
    internal enum IRSDisplayMode : int {
        
        Off = 0,
        
        Test = 1,
        
        LightTest = 2,
        
        Tk = 3,
        
        Gs = 4,
        
        W = 5,
        
        E = 6,
        
        N = 7,
        
        S = 8,
        
        H = 9,
        
        Wind = 10,
        
        Sts = 11,
        
        Hdg = 12,
    }
    
    /// <summary>
    /// Members run from 0 to 25 without gaps.
    /// </summary>
    internal enum NavModeEnum : int {
        
        NONE = 0,
        
        TOGA = 1,
        
        MCP_SPEED = 2,
        
        FMS_SPEED = 3,
        
        N1 = 4,
        
        ARM = 5,
        
        RETARD = 6,
        
        THROTTLE_HOLD = 7,
        
        GLIDESLOPE = 8,
        
        FLARE = 9,
        
        VORLOC = 10,
        
        VERTICAL_SPEED = 11,
        
        HEADING = 12,
        
        ALTACQ = 13,
        
        ALTHOLD = 14,
        
        LNAV = 15,
        
        VNAV = 16,
        
        VNAV_SPEED = 17,
        
        VNAV_PATH = 18,
        
        VNAV_ALT = 19,
        
        GARed = 20,
        
        GA = 21,
        
        ActiveButEmpty = 22,
        
        GLIDEPATH = 23,
        
        FAC = 24,
        
        BACKCOURSE = 25,
    }
}
