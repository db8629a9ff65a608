// The drivers' hardware maps (IHardwareProvider.SetHardwareMap) name the element class without its
// namespace: it is the one AlteLin.DeviceElement.
global using DeviceElement = AlteLin.DeviceElement;
