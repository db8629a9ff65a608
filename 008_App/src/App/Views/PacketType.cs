/*
 * Eight packet kinds numbered 0 to 7 in declaration order; an int outside 0 to 7 cast to this type
 * matches no named member.
 */
namespace App.Views {
    using System.Runtime.CompilerServices;
    
    
    internal enum PacketType {
        
        PKTTYPE_INITREQUEST = 0,
        
        PKTTYPE_DELETENOTIFY = 1,
        
        PKTTYPE_FLIGHTPLANFILE = 2,
        
        PKTTYPE_AUTOTUNE = 3,
        
        PKTTYPE_MENUUPDATE = 4,
        
        PKTTYPE_SELECTAIRPORT = 5,
        
        PKTTYPE_SELECTRUNWAY = 6,
        
        PKTTYPE_RADIOMESSAGE = 7,
    }
}
