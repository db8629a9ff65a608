/*
 * Kinds of gate selector input, numbered from NONE at 0 to SIOCVAR at 5.
 */
using CyvoTor;
using System.Windows.Forms;

namespace App.Diagnostics {
public enum GateSelectorKind {
	NONE =0, // no gate selector
	TEXT =1,
	TEXTHEX =2,
	FSUIPCCOMPOUND =3,
	DROPDOWN =4,
	SIOCVAR =5
    }






}
