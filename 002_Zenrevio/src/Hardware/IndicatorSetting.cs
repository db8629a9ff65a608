// The drivers' IHardwareProvider.SetIndicator(address, IndicatorSetting) is the display overload of
// CyvoTor.INormalHardwareImplementor.setOutput(address, LCDContent): the setting is the content shown.
global using IndicatorSetting = CyvoTor.LCDContent;
