/// <summary>
/// How an indicator of the other version's hardware layer is to be lit (IHardwareProvider's
/// SetIndicator). Its members are in no source.
/// </summary>
public class IndicatorSetting
{
}
