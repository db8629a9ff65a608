/*
 * Menu commands numbered in declaration order, from RESET at 0 to CHOICE at 5.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;

namespace FlightSimBridge
{
	internal enum MenuCommand
	{
		RESET,
		SHOW,
		HIDE,
		TITLE,
		OPTION,
		CHOICE
	}
}
