/*
 * OPTION_HIDE is -1 and OPTION_SHOW is 0, then Option1 through Option10 count up from 1 to 10.
 */
namespace AircraftSystems
{
	internal enum OptionLevel
	{
		OPTION_HIDE				= -1 ,
		OPTION_SHOW				=  0 ,
        Option1					=  1 ,
        Option2,
        Option3,
        Option4,
        Option5,
        Option6,
        Option7,
        Option8,
        Option9,
        Option10
	}
}
