/*
 * Tracks Phidgets boards and turns the program's generic input and output calls into reads and
 * writes on those boards. A Manager, opened in the private constructor, raises attach and detach
 * events; ProcessArrival opens a typed device object for the serial number and stores it in
 * modules, and ProcessRemoval closes it and removes it again. The setOutput overloads and
 * setPowerEnable look up a board by the address serial and scale the value for that board type,
 * while getInput and the analog getters read through ShowPath. InterfaceKit input events pass
 * through InputHandler into the EncoderConverter quadrature counters and on to Hal. The single
 * instance comes from DisableActivity, and close resets outputs before the boards are closed.
 */
using Phidgets;
using Encoder = Phidgets.Encoder;
using Phidgets.Events;
using BeldaLor;
using CyvoTor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ZenreVio
{
    //The Overall handler for all Phidgets IO cards
    internal sealed class OutlineFactory : INormalHardwareImplementor, IIndicatorFinder
    {
        public const string filterSet = "phidget";
        /// <summary>
        /// Singleton cache filled by DisableActivity; it stays null after a failed construction.
        /// </summary>
        private static OutlineFactory instance = null;

        /// <summary>
        /// Its Attach and Detach events drive ProcessArrival and ProcessRemoval; close() shuts it
        /// after the boards.
        /// </summary>
        private Manager manager;

        /// <summary>
        /// Velocity multiplier for MotorControl port 0 when the address carries no MaxSpeed.
        /// </summary>
        public int lockSet;
        /// <summary>
        /// Velocity multiplier for every MotorControl port other than 0 when the address carries no
        /// MaxSpeed.
        /// </summary>
        public int userDataCollection;
        /// <summary>
        /// When true, the sign of the velocity for motor port 0 is flipped, but only on the path
        /// without MaxSpeed.
        /// </summary>
        public bool pathHandle = false;
        /// <summary>
        /// When true, the sign of the velocity for motor port 1 is flipped, but only on the path
        /// without MaxSpeed.
        /// </summary>
        public bool sessionList = false;

        /// <summary>
        /// Static, so once one construction attempt fails, DisableActivity returns null on every
        /// later call without trying again.
        /// </summary>
        private static bool libError = false;
        public static bool phidgetLibError
        {
            get
            {
                return libError;
            }
            set
            {
                libError = value;
            }
        }
        /// <summary>
        /// Voltage written to an LED board on each LED update; null leaves the board setting as it
        /// is. Set by ViewIcon.
        /// </summary>
        public LED.LEDVoltage? optionsCount = null;
        /// <summary>
        /// Current limit written to an LED board on each LED update; null leaves the board setting
        /// as it is. Set by PublishComponent.
        /// </summary>
        public LED.LEDCurrentLimit? activeUrl = null;

        //The list of available Phidgets on this computer, organized by serial number
        Dictionary<int, List<Phidget>> modules = new Dictionary<int, List<Phidget>>();

        //the values of the outputs. Needed to assign a value to just one output if there are more outputs
        Dictionary<int, Dictionary<int, bool>> engaged = new Dictionary<int, Dictionary<int, bool>>();

        //The intensities of each color of LED light, converted from LED_ON/LED_OFF configuration settings
        Dictionary<IndicatorColor, int[]> intensities = null;

        /// <summary>
        /// Backing field for dimMode; while it is true, setOutput with a state and color divides
        /// the intensity by 3.
        /// </summary>
        private bool mode = false;
        public bool dimMode
        {
            get
            {
                return mode;
            }
            private set
            {
                mode = value;
            }
        }

        //initialize the communication with Phidgets. Must be done at initialisation
        private OutlineFactory()
        {
            dimMode = false;
            manager = new Manager();
            // The handlers are attached before open() so that no attach event raised once the
            // manager is open is missed.
            manager.Attach += new AttachEventHandler(AdapterArrive);
            manager.Detach += new DetachEventHandler(AdapterRemoved);
            // If open() throws, the exception leaves the constructor and DisableActivity catches
            // it, logs it and sets phidgetLibError.
            manager.open();
        }

        //Read in the ini file parameter for the voltage on the LED
        internal void ViewIcon(string value)
        {
            // Compares the value with four fixed configuration strings; a value matching none of
            // them leaves optionsCount at its previous value.
            if (value == NetworkConverter.AttachTemplate(164737))
            {
                optionsCount = LED.LEDVoltage.VOLTAGE_1_7V;
            }
            else if (value == NetworkConverter.AttachTemplate(164754))
            {
                optionsCount = LED.LEDVoltage.VOLTAGE_2_75V;
            }
            else if (value == NetworkConverter.AttachTemplate(164773))
            {
                optionsCount = LED.LEDVoltage.VOLTAGE_3_9V;
            }
            else if (value == NetworkConverter.AttachTemplate(164790))
            {
                optionsCount = LED.LEDVoltage.VOLTAGE_5_0V;
            }
        }
        //Read in the ini file parameter for the current limiter behind the LED
        internal void PublishComponent(string value)
        {
            // Same pattern as ViewIcon; an unmatched value leaves activeUrl unchanged.
            if (value == NetworkConverter.AttachTemplate(164803))
            {
                activeUrl = LED.LEDCurrentLimit.CURRENT_LIMIT_20mA;
            }
            else if (value == NetworkConverter.AttachTemplate(164814))
            {
                activeUrl = LED.LEDCurrentLimit.CURRENT_LIMIT_40mA;
            }
            else if (value == NetworkConverter.AttachTemplate(164825))
            {
                activeUrl = LED.LEDCurrentLimit.CURRENT_LIMIT_60mA;
            }
            else if (value == NetworkConverter.AttachTemplate(164836))
            {
                activeUrl = LED.LEDCurrentLimit.CURRENT_LIMIT_80mA;
            }
        }

        //device identification
        public TreeNode identification()
        {
            return new TreeNode(NetworkConverter.AttachTemplate(164847));
        }
        //register a new device
        private void RegisterDevice(int serial, Phidget device)
        {
            // Takes the same lock as ProcessRemoval, close and buildHardwareList, so the lists are
            // not changed while those methods walk them.
            lock (modules)
            {
                // One serial can hold several device objects, so each serial maps to a list; a
                // repeated arrival appends another entry.
                if (!modules.ContainsKey(serial))
                    modules[serial] = new List<Phidget>();
                modules[serial].Add(device);
            }
        }

        //Realize a new device
        private void ProcessArrival(Phidget device)
        {
            Log.log(NetworkConverter.AttachTemplate(164900), NetworkConverter.AttachTemplate(164917) + device.SerialNumber.ToString() + NetworkConverter.AttachTemplate(1482) + device.Name, false);
            if (device is InterfaceKit)
            {
                //create converter by serial number
                InputHandler handler = new InputHandler();
                handler.serial = device.SerialNumber;
                // A fresh InterfaceKit is opened by serial instead of keeping the event's device
                // object; later reads and writes use this registered object.
                InterfaceKit sender = new InterfaceKit();
                sender.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, sender);

                // The handlers are wired after registration, so the board is already in modules
                // when its first input event is dispatched.
                sender.InputChange += new Phidgets.Events.InputChangeEventHandler(handler.OnInputChange);
                sender.SensorChange += new Phidgets.Events.SensorChangeEventHandler(handler.OnSensorChange);
            }
            else if (device is LED)
            {
                LED led = new LED();
                led.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, led);
            }
            else if (device is Servo)
            {
                Servo servo = new Servo();
                servo.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, servo);
            }
            else if (device is AdvancedServo)
            {
                AdvancedServo servo = new AdvancedServo();
                servo.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, servo);
            }
            else if (device is TextLCD)
            {
                TextLCD lcd = new TextLCD();
                lcd.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, lcd);
            }
            else if (device is Analog)
            {
                Analog analog = new Analog();
                analog.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, analog);
            }
            else if (device is Encoder)
            {
                Encoder encoder = new Encoder();
                encoder.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, encoder);
            }
            else if (device is MotorControl)
            {
                MotorControl control = new MotorControl();
                control.open(device.SerialNumber);
                RegisterDevice(device.SerialNumber, control);
            }
            else
            {
                // Unsupported types are only logged and not registered, but the hardware-changed
                // notification below still fires.
                Log.log(NetworkConverter.AttachTemplate(164900), NetworkConverter.AttachTemplate(164932) + device.SerialNumber.ToString() + NetworkConverter.AttachTemplate(1482) + device.Name, false);
            }
            // Runs for every arrival, whether or not the device was registered.
            Hal.instance.notifyHardwareChanged();
        }

        //unregister a device
        private void ProcessRemoval(Phidget device)
        {
            Log.log(NetworkConverter.AttachTemplate(164900), NetworkConverter.AttachTemplate(164981) + device.SerialNumber.ToString(), true);

            // Returns before any notification when the serial was never registered.
            int serial = device.SerialNumber;
            lock (modules)
            {
                if (!modules.ContainsKey(serial))
                    return;

                Phidget found = null;
                // Matches on the Type string, so only the first registered object of the same type
                // under this serial is removed and closed.
                foreach (Phidget candidate in modules[serial])
                {
                    if (candidate.Type.Equals(device.Type))
                    {
                        found = candidate;
                        break;
                    }
                }
                if (found != null)
                {
                    bool result = modules[serial].Remove(found);
                    // An emptied list also drops its serial key, so the ContainsKey checks in the
                    // output and input methods then fail and the calls do nothing.
                    if (modules[serial].Count() == 0)
                        result = modules.Remove(serial);
                    found.close();
                }
                Hal.instance.notifyHardwareChanged();
            }
        }
        private IEnumerable<Phidget> AllDevices()
        {
            // Lazy flattening of every per-serial list; it is evaluated while enumerated, which is
            // why close and buildHardwareList hold the modules lock around their loops.
            return modules.Values.SelectMany(list => list);
        }

        public bool hardwareReady()
        {
            // True only when every registered device reports Attached; with nothing registered,
            // All returns true.
            return AllDevices().All(device => device.Attached);
        }

        /// <summary>
        /// Nothing to poll here; inputs arrive through the InterfaceKit event handlers instead.
        /// </summary>
        public void process()
        {
        }

        public void fastProcess()
        {

        }

        public void setLightTest(bool test)
        {
        }

        //Instance
        public static OutlineFactory DisableActivity
        {
            // Lazily builds the single instance; the first successful call also opens the Manager.
            get
            {
                if (instance != null)
                    return instance;

                // After a failed construction this returns null on every call, so callers must
                // handle a null instance.
                if (phidgetLibError)
                    return null;

                try
                {
                    instance = new OutlineFactory();
                    return instance;
                }
                catch (Exception e)
                {
                    Log.log(NetworkConverter.AttachTemplate(164996), NetworkConverter.AttachTemplate(165023) + e.Message, true);
                    // The flag is set before returning null, so later calls skip construction and
                    // return null at once.
                    phidgetLibError = true;
                    return null;
                }
            }
        }

        //close and erase converters
        public void close()
        {
            // Every exception is swallowed, so close never throws to its caller.
            try
            {
                lock (modules)
                {
                    foreach (Phidget device in AllDevices())
                    {
                        // Detached devices are skipped entirely, including their close() call.
                        if (device.Attached)
                        {
                            if (device is InterfaceKit)
                            {
                                InterfaceKit interfaceKit = (InterfaceKit)device;
                                // Switches every digital output off before the board is closed.
                                for (int i = 0; i < interfaceKit.outputs.Count; i++)
                                    interfaceKit.outputs[i] = false;
                            }
                            else if (device is LED)
                            {
                                LED led = (LED)device;
                                // Sets every LED brightness to 0.
                                for (int i = 0; i < led.leds.Count; i++)
                                    led.leds[i] = 0;
                            }
                            else if (device is Servo)
                            {
                                Servo servo = (Servo)device;
                                for (int i = 0; i < servo.servos.Count; i++)
                                {
                                    // Disengages each servo so it stops holding position.
                                    servo.servos[i].Engaged = false;
                                }
                            }
                            else if (device is AdvancedServo)
                            {
                                AdvancedServo servo = (AdvancedServo)device;
                                for (int i = 0; i < servo.servos.Count; i++)
                                {
                                    servo.servos[i].Engaged = false;
                                }
                            }
                            else if (device is TextLCD)
                            {
                                TextLCD lcd = (TextLCD)device;
                                // Clears every row and turns off cursor blink and backlight,
                                // leaving the display blank.
                                foreach (object row in lcd.rows)
                                {
                                    ((TextLCDRow)row).DisplayString = "";
                                }
                                lcd.CursorBlink = false;
                                lcd.Backlight = false;
                            }
                            else if (device is Analog)
                            {
                                foreach (object output in ((Analog)device).outputs)
                                {
                                    ((AnalogOutput)output).Voltage = 0;
                                }
                            }
                            else if (device is MotorControl)
                            {
                                foreach (object motor in ((MotorControl)device).motors)
                                {
                                    ((MotorControlMotor)motor).Velocity = 0;
                                }
                            }
                            // Encoder boards have nothing to reset and only reach this close()
                            // call.
                            device.close();
                        }
                    }
                    // The manager is closed last, after every attached board has been reset and
                    // closed.
                    manager.close();
                }
            }
            catch
            {
            }
        }

        //update a text display
        public void setOutput(HardwareAddress address, LCDContent value)
        {
            // int.Parse throws FormatException on a non-numeric serial; that exception is not
            // caught here.
            int serial = int.Parse(address.serial);
            if (modules.ContainsKey(serial))
            {
                Phidget device = null;
                foreach (Phidget candidate in modules[serial])
                {
                    if (candidate is TextLCD)
                    {
                        device = candidate;
                        break;
                    }
                }
                // With no TextLCD under the serial, or a detached one, the call does nothing.
                if ((device == null) || (!device.Attached))
                    return;

                try
                {
                    TextLCD lcd = (TextLCD)device;
                    lcd.CursorBlink = false;
                    lcd.Backlight = true;
                    int i = 0;
                    // Asks the content for lines that fit the width of row 0 and the number of
                    // rows; a display with no rows gets an empty array.
                    string[] lines = (lcd.rows.Count == 0) ? new string[0] : value.content(lcd.rows[0].MaximumLength, lcd.rows.Count).ToArray<string>();

                    foreach (object each in lcd.rows)
                    {
                        ((TextLCDRow)each).DisplayString = (i < lines.Count()) ? lines[i] : "";
                        i++;
                    }
                }
                catch (PhidgetException)
                {
                }
            }
        }

        //set both power and backlight of a TextLCD
        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
            int serial = int.Parse(address.serial);
            // The power flag is stored first, even when no board with this serial is registered,
            // so a later servo setOutput can apply it through GetEngaged.
            lock (engaged)
            {
                if (!engaged.ContainsKey(serial))
                    engaged[serial] = new Dictionary<int, bool>();
                engaged[serial][address.port] = power;
            }
            if (modules.ContainsKey(serial))
            {
                Phidget lcdDevice = null;
                List<Phidget> container = modules[serial];
                try
                {
                    // Walks the serial's devices in order, engaging or disengaging servo boards at
                    // once, and stops at the first attached TextLCD.
                    foreach (Phidget device in container)
                    {
                        // Detached devices are skipped rather than aborting the loop.
                        if (!device.Attached)
                            continue;
                        if (device is TextLCD)
                        {
                            lcdDevice = device;
                            break;
                        }
                        else if (device is Servo)
                        {
                            Servo servoController = (Servo)device;
                            // A port beyond the board's servo count is ignored.
                            if (servoController.servos.Count > address.port)
                            {
                                servoController.servos[address.port].Engaged = power;
                            }
                        }
                        else if (device is AdvancedServo)
                        {
                            AdvancedServo servoController = (AdvancedServo)device;
                            if (servoController.servos.Count > address.port)
                            {
                                servoController.servos[address.port].Engaged = power;
                            }
                        }
                    }

                    if (lcdDevice == null)
                        return;

                    TextLCD lcd = (TextLCD)lcdDevice;

                    // For an LCD only the backlight flag is written; power is recorded in engaged
                    // and is not sent to the display.
                    lcd.Backlight = backLight;
                }
                catch (PhidgetException)
                {
                }
            }
        }

        /// <summary>
        /// Returns null when setPowerEnable was never called for this serial and port, and
        /// setOutput then leaves the servo's engaged state unchanged.
        /// </summary>
        private bool? GetEngaged(HardwareAddress address)
        {
            int serial = int.Parse(address.serial);
            lock (engaged)
            {
                if (engaged.ContainsKey(serial))
                {
                    if (engaged[serial].ContainsKey(address.port))
                    {
                        return engaged[serial][address.port];
                    }
                }
                return null;
            }
        }
        //update output value
        public void setOutput(HardwareAddress address, double value)
        {
            // Drives only the first non-LCD device registered under the serial, so one board per
            // serial gets the value.
            int serial = int.Parse(address.serial);
            if (modules.ContainsKey(serial))
            {
                Phidget device = null;
                foreach (Phidget candidate in modules[serial])
                {
                    if (!(candidate is TextLCD))
                    {
                        device = candidate;
                        break;
                    }
                }
                // A missing or detached board makes the call a no-op.
                if ((device == null) || (!device.Attached))
                    return;
                try
                {
                    if (device is InterfaceKit)
                    {
                        InterfaceKit interfaceKit = (InterfaceKit)device;
                        if (interfaceKit.outputs.Count > address.port)
                            interfaceKit.outputs[address.port] = (value == 0) ? false : true;
                    }
                    else if (device is LED)
                    {
                        LED led = (LED)device;
                        if (led.leds.Count > address.port)
                        {
                            // The value is truncated to an int brightness, for example 33.9
                            // becomes 33; setOutput(bool) passes 100 or 0.
                            led.leds[address.port] = (int)value;
                            // Voltage and current limit are written again on every update, and any
                            // exception from those setters is ignored so the brightness write
                            // still stands.
                            if (optionsCount.HasValue)
                            {
                                try
                                {
                                    led.Voltage = optionsCount.Value;
                                }
                                catch { }
                            }
                            if (activeUrl.HasValue)
                            {
                                try
                                {
                                    led.CurrentLimit = activeUrl.Value;
                                }
                                catch { }
                            }
                        }
                    }
                    else if (device is Servo)
                    {
                        Servo servo = (Servo)device;
                        if (servo.servos.Count > address.port)
                        {
                            ServoServo output = servo.servos[address.port];
                            double range = output.PositionMax - output.PositionMin;
                            // Maps 0..1024 onto the servo's position range; with PositionMin 0,
                            // PositionMax 180 and value 512, newPos is 0 + 180 * 0.5 = 90.
                            double newPos = output.PositionMin + range * (value / 1024);
                            // The recorded power flag is applied before the position, and only
                            // when it differs from the servo's current state.
                            bool? engaged = GetEngaged(address);
                            if(engaged.HasValue)
                            {
                                if (engaged.Value != output.Engaged)
                                    output.Engaged = engaged.Value;
                            }
                            output.Position = newPos;
                        }
                    }
                    else if (device is AdvancedServo)
                    {
                        AdvancedServo servo = (AdvancedServo)device;
                        if (servo.servos.Count > address.port)
                        {
                            AdvancedServoServo output = servo.servos[address.port];
                            double range = output.PositionMax - output.PositionMin;
                            double newPos = output.PositionMin + range * (value / 1024);
                            bool? engaged = GetEngaged(address);
                            if (engaged.HasValue)
                            {
                                if (engaged.Value != output.Engaged)
                                    output.Engaged = engaged.Value;
                            }
                            // Speed ramping is switched on before every position write on advanced
                            // servos.
                            output.SpeedRamping = true;
                            output.Position = newPos;
                        }
                    }
                    else if (device is Analog)
                    {
                        Analog analog = (Analog)device;
                        if (analog.outputs.Count > address.port)
                        {
                            AnalogOutput output = analog.outputs[address.port];
                            double range = output.VoltageMax - output.VoltageMin;
                            // The output is enabled on every write; with VoltageMin -10,
                            // VoltageMax 10 and value 256 the voltage is -10 + 20 * 256 / 1024 =
                            // -5.
                            output.Enabled = true;
                            output.Voltage = output.VoltageMin + range * value / 1024;
                        }
                    }
                    else if (device is MotorControl)
                    {
                        MotorControl motor = (MotorControl)device;
                        if (motor.motors.Count > address.port)
                        {
                            int speed = 0;

                            // An address MaxSpeed takes priority and skips the direction flags;
                            // otherwise the per-port speed and inversion fields apply.
                            if (address.MaxSpeed != null)
                            {
                                speed = (int)address.MaxSpeed;
                            }
                            else
                            {
                                speed = (address.port == 0) ? lockSet : userDataCollection;
                                if((address.port == 0) && pathHandle)
                                {
                                    value *= -1;
                                }
                                else if((address.port == 1) && sessionList)
                                {
                                    value *= -1;
                                }

                            }
                            // Velocity is speed times value; for example port 1,
                            // userDataCollection 50, sessionList true and value 0.4 give 50 * -0.4
                            // = -20.
                            motor.motors[address.port].Velocity = speed * value;
                        }
                    }
                }
                catch (PhidgetException)
                {
                }
            }
        }

        //set a LED to a specific state and color
        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
            //lookup desired intensity
            int intensity;
            // OFF is always 0, whatever the intensity table holds.
            if (state == IndicatorState.OFF)
            {
                intensity = 0;
            }
            else if (intensities == null || !intensities.ContainsKey(color))
            {
                // Without a table, or without an entry for this color, the LED is driven dark.
                intensity = 0;
            }
            else
            {
                // Index 0 of the color's pair is used for BLINKING and index 1 for every other
                // non-OFF state.
                intensity = intensities[color][state == IndicatorState.BLINKING ? 0 : 1];
            }

            //reduce for dimmed mode
            if (dimMode)
            {
                // Integer division, so 100 becomes 33 and values below 3 become 0.
                intensity /= 3;
            }

            //output it
            setOutput(address, (double)intensity);
        }

        //set a LED to on or off
        public void setOutput(HardwareAddress address, bool value)
        {
            // true becomes 100 and false becomes 0 on the numeric path.
            setOutput(address, value ? (double)100 : (double)0);
        }

        //get a switch on an InterfaceKit
        public bool? getInput(HardwareAddress address)
        {
            Phidget device;
            // ShowPath returns null when the board is unknown, detached or the port is out of
            // range, and getInput passes that null on.
            int? value = ShowPath(address, 0, 255, out device);
            if (value == null)
            {
                return null;
            }

            //single input card; no separate switches
            if (address.port >> 8 == 0)
            {
                // Ports below 256 are digital input indices; any nonzero reading is true.
                return value == 0 ? false : true;
            }

            if (address.modifier == null && address.modifierString != null)
            {
                // When only the string form is present, Command.EnablePath is called before
                // modifier is read.
                Command.EnablePath(address);
            }
            int[] modifier = (int[])address.modifier;
            InterfaceKit interfaceKit = device as InterfaceKit;

            //if the address doesn't match, return false
            if (modifier == null || interfaceKit == null)
            {
                // Without a modifier, or on a non-InterfaceKit board, the reading falls back to a
                // plain nonzero test.
                return value == 0 ? false : true;
            }

            // Splits the 0..255 sensor reading into modifier[1] positions and tests for position
            // modifier[0]; with {3, 5} and value 128, round(4 * 128 / 255) = 2 equals 3 - 1, so
            // the result is true.
            return Math.Round((modifier[1] - 1) * (int)value / 255d) == (modifier[0] - 1);
        }

        //get the encoder reading of the Phidgets Encoder board
        public int? getEncoder(HardwareAddress address)
        {
            // Uses the first device in the serial's list whatever its type, so that device decides
            // which branch applies.
            int serial = int.Parse(address.serial);
            if (modules.ContainsKey(serial))
            {
                List<Phidget> container = modules[serial];
                if ((container == null) || (container.Count == 0))
                    return null;

                Phidget device = container[0];

                if (!device.Attached)
                    return null;

                if (device is InterfaceKit)
                {
                    // InterfaceKit encoders exist only as converters created by setMapping; an
                    // unmapped pair returns null.
                    EncoderConverter converter = EncoderConverter.Find(address.serial, address.port);
                    if (converter == null)
                        return null;

                    return converter.GetCount();
                }
                else if (device is Encoder)
                {
                    try
                    {
                        Encoder encoder = (Encoder)device;
                        // The hardware position is read, negated and then reset to 0, so each call
                        // returns the movement since the last call; a position of 7 returns -7.
                        int count = -encoder.encoders[address.port];
                        encoder.encoders[address.port] = 0;
                        return count;
                    }
                    catch (PhidgetException e)
                    {
                        try
                        {
                            Log.log(NetworkConverter.AttachTemplate(164900), NetworkConverter.AttachTemplate(165078) + device.Name + NetworkConverter.AttachTemplate(7751) + device.SerialNumber.ToString() + NetworkConverter.AttachTemplate(12210) + e.Message, true);
                        }
                        catch
                        {
                        }
                        // Errors are logged and reported as null; a failure while logging is
                        // ignored as well.
                        return null;
                    }
                }
            }
            return null;
        }

        //get an analong input 0..255
        public int? getAnalogInput(HardwareAddress address)
        {
            Phidget device;
            // Fixed 0..255 range; sensor values are scaled onto it by ShowPath.
            return ShowPath(address, 0, 255, out device);
        }

        //get an analog input mapped onto a range
        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            Phidget device;
            // Same read with the sensor reading mapped onto min..max instead of 0..255.
            return ShowPath(address, min, max, out device);
        }

        /// <summary>
        /// Decodes the port: below 256 it is a digital input index, otherwise (port &gt;&gt; 8) - 1
        /// is the sensor index, matching the (Index + 1) &lt;&lt; 8 used in OnSensorChange; port
        /// 512 selects sensor 1.
        /// </summary>
        public int? ShowPath(HardwareAddress address, int min, int max, out Phidget device)
        {
            device = null;
            int serial = int.Parse(address.serial);
            if (modules.ContainsKey(serial))
            {
                foreach (Phidget candidate in modules[serial])
                {
                    // Takes the first non-LCD device under the serial, the same choice as the
                    // numeric setOutput.
                    if (!(candidate is TextLCD))
                    {
                        device = candidate;
                        break;
                    }
                }
                if (device == null)
                    return null;
                if (device.Attached)
                {
                    if (device is MotorControl)
                    {
                        try
                        {
                            var motorControl = (MotorControl)device;
                            // MotorControl inputs use the port directly without the >> 8 decoding;
                            // an out-of-range port falls through to the final null.
                            if (motorControl.inputs.Count > address.port)
                                return (motorControl.inputs[address.port] ? 1 : 0);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                }
                // Attached board types other than MotorControl and InterfaceKit also end at the
                // final null.
                if (device.Attached)
                {
                    if (device is InterfaceKit)
                    {
                        try
                        {
                            InterfaceKit interfaceKit = (InterfaceKit)device;
                            if (address.port >> 8 == 0)
                            {
                                if (interfaceKit.inputs.Count > address.port)
                                    return (interfaceKit.inputs[address.port] ? 1 : 0);
                            }
                            else
                            {
                                int sensorIndex = (address.port >> 8) - 1;
                                if (interfaceKit.sensors.Count > sensorIndex)
                                {
                                    // The sensor value, read on a 0..1000 scale, is first brought
                                    // to 0..255; 500 becomes Math.Round(127.5), which is 128.
                                    int sensorValue = (int)Math.Round(interfaceKit.sensors[sensorIndex].Value * 255.0 / 1000);

                                    // Then it is mapped onto min..max and truncated; 128 with min
                                    // 0 and max 100 gives 100 * 128 / 255 = 50.19, which becomes
                                    // 50.
                                    sensorValue = (int)(min + ((max - min) * sensorValue / 255f));
                                    return sensorValue;
                                }
                            }
                        }
                        catch (PhidgetException e)
                        {
                            try
                            {
                                Log.log(NetworkConverter.AttachTemplate(164900), NetworkConverter.AttachTemplate(165078) + device.Name + NetworkConverter.AttachTemplate(7751) + device.SerialNumber.ToString() + NetworkConverter.AttachTemplate(12210) + e.Message, true);
                            }
                            catch
                            {
                            }
                            return null;
                        }
                    }
                }
            }
            return null;
        }

        //list all hardware handled
        public IEnumerable<string> buildHardwareList()
        {
            // One line for each attached device: its type, a fixed separator, then its serial.
            List<string> retVal = new List<string>();
            lock (modules)
            {
                foreach (Phidget device in AllDevices())
                {
                    if (device.Attached)
                    {
                        retVal.Add(string.Concat(device.Type, NetworkConverter.AttachTemplate(102601), device.SerialNumber));
                    }
                }
            }
            return retVal;
        }

        //get the intensity of each color set by the client
        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
            // The caller's dictionary is kept as it is, so later changes to it show up in the
            // lookups of setOutput with a state and color.
            this.intensities = indicatorIntensities;
        }

        public void setDimMode(bool mode)
        {
            // Takes effect on the next indicator update; intensities already sent to the boards
            // are not recalculated.
            this.dimMode = mode;
        }

        //read all connected devices and their number of inputs/outputs
        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            // Lazy iterator; devices are checked for Attached only as the caller enumerates.
            foreach (Phidget device in AllDevices())
            {
                if (device.Attached)
                    yield return DescribeDevice(device);
            }
        }
        //described the device
        private HardwareEntry DescribeDevice(Phidget device)
        {
            // The counts start at zero, so a type without a branch below is reported with no
            // inputs or outputs.
            string type = device.Type;
            int serial = device.SerialNumber;
            int inputs = 0; //number of inputs
            int outputs = 0; //number of outputs
            int analogInputs = 0; //number of analog inputs
            int encoders = 0; //number of encoders
            bool gauge = false;
            bool lcd = false;
            bool motor = false;

            if (device is InterfaceKit)
            {
                InterfaceKit interfaceKit = (InterfaceKit)device;
                inputs = interfaceKit.inputs.Count;
                outputs = interfaceKit.outputs.Count;
                analogInputs = interfaceKit.sensors.Count;
                // Each pair of digital inputs can form one quadrature encoder, so 8 inputs give 4
                // encoders.
                encoders = interfaceKit.inputs.Count / 2;
                gauge = false;
            }
            else if (device is LED)
            {
                LED led = (LED)device;
                inputs = 0;
                outputs = led.leds.Count;
                gauge = false;
            }
            else if (device is Servo)
            {
                Servo servo = (Servo)device;
                inputs = 0;
                outputs = servo.servos.Count;
                // gauge is true for Servo, AdvancedServo and Analog boards; getAllIndicator lists
                // their outputs.
                gauge = true;
            }
            else if (device is AdvancedServo)
            {
                AdvancedServo servo = (AdvancedServo)device;
                inputs = 0;
                outputs = servo.servos.Count;
                gauge = true;
            }
            else if (device is TextLCD)
            {
                inputs = 0;
                outputs = 0;
                gauge = false;
                lcd = true;
            }
            else if (device is Analog)
            {
                Analog analog = (Analog)device;
                inputs = 0;
                outputs = analog.outputs.Count;
                gauge = true;
            }
            else if (device is Encoder)
            {
                // An encoder board reports only its encoder count.
                encoders = ((Encoder)device).encoders.Count;
            }
            else if (device is MotorControl)
            {
                MotorControl control = (MotorControl)device;
                outputs = control.motors.Count;
                inputs = control.inputs.Count;
                // The motor count is reported as outputs and the motor board's digital inputs as
                // inputs.
                motor = true;
            }

            // The serial is passed as a string, the same form that HardwareAddress.serial later
            // parses back with int.Parse.
            return new HardwareEntry(type, NetworkConverter.AttachTemplate(164522), serial.ToString(), inputs, outputs, gauge, lcd, motor, analogInputs, encoders);
        }

        //set the mapping of the encoders, to create the converters for input pairs
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {
            // A null mapping is ignored; only ENCODER elements create converters.
            if (mapping != null)
            {
                foreach (IOElement item in mapping.Keys)
                {
                    if (item.getType() == IOElementType.ENCODER)
                    {
                        HardwareAddress[] addresses = mapping[item];
                        for (int i = 0; i < addresses.Count(); i++)
                        {
                            HardwareAddress address = addresses[i];
                            // Fails for null array slots, so those are skipped.
                            if (address is HardwareAddress)
                            {
                                // Calling setMapping again replaces existing converters, and their
                                // counts start again from zero.
                                EncoderConverter.Create(address);
                            }
                        }
                    }
                }
            }
        }

        //needed for projects.ini
        public IEnumerable<HardwareAddress> getAllIndicator()
        {
            // Produces one address per output of each attached gauge board, with ports numbered
            // from 0.
            foreach (HardwareEntry entry in getHardwareEntries())
            {
                if (!entry.gauge)
                    continue;
                for (int i = 0; i < entry.outputs; i++)
                {
                    yield return new HardwareAddress(NetworkConverter.AttachTemplate(164522), entry.serialID, i, null, null, null);
                }
            }
        }

        public string driver
        {
            get
            {
                // Same fixed string that ProcessArrival, ProcessRemoval and the read errors use as
                // their log source.
                return NetworkConverter.AttachTemplate(164900);
            }
        }

        //Callbacks of converters
        //converter ready
        void AdapterArrive(object sender, AttachEventArgs e)
        {
            // The Manager's attach event hands over its device, and ProcessArrival opens its own
            // object for it.
            ProcessArrival(e.Device);
        }
        //converter removed
        void AdapterRemoved(object sender, DetachEventArgs e)
        {
            // Removal is matched by serial and Type inside ProcessRemoval.
            ProcessRemoval(e.Device);
        }

        /// <summary>
        /// Converter used to convert a serial:port input pair into something at higher level. No support of Attach/Detach
        /// </summary>
        private sealed class EncoderConverter
        {
            /// <summary>
            /// Static map from serial string to the even sensor index of an input pair; it is
            /// filled by Create and read by Find.
            /// </summary>
            private static Dictionary<string, Dictionary<int, EncoderConverter>> converters = new Dictionary<string, Dictionary<int, EncoderConverter>>();

            /// <summary>
            /// Full port value, kept so GetCount can read the resolution flags in bits 6 and 7.
            /// </summary>
            private int port;
            /// <summary>
            /// Low 5 bits of the port select the first input of the pair; port 66 gives sensor 2,
            /// with bit 6 set.
            /// </summary>
            private int sensor;
            private int nextSensor;
            /// <summary>
            /// Last levels seen on the two inputs of the pair; both start false.
            /// </summary>
            private bool stateA;
            private bool stateB;
            /// <summary>
            /// Signed raw edge count, cleared by GetCount once it returns a nonzero value.
            /// </summary>
            private int count;

            //Constructor wich stored the port of the sensor
            internal EncoderConverter(HardwareAddress address)
            {
                this.port = address.port;
                sensor = address.port & 31;
                nextSensor = sensor + 1;
            }

            //static function wich ports the pair to the right converter and updates its value
            internal static void Update(string serial, int index, bool value)
            {
                // Even indices are input A and odd ones input B; index 3 finds the converter
                // stored at 2 and updates its input 1.
                var converter = Find(serial, index);
                if (converter != null)
                {
                    converter.Update(index & 1, value);
                }
            }

            //update the count
            internal void Update(int input, bool value)
            {
                lock (this)
                {
                    // Events that repeat the current level are ignored, so only real edges change
                    // the count.
                    if (input == 0 && value == stateA)
                    {
                        return;
                    }
                    else if (input == 1 && value == stateB)
                    {
                        return;
                    }
                    else
                    {
                        // Quadrature decoding: the step sign depends on which input changed, on
                        // the other input's level and on the edge direction.
                        int step = 0;
                        if (input == 0)
                        {
                            step = stateB ? 1 : -1;
                        }
                        else
                        {
                            step = stateA ? -1 : 1;
                        }

                        if (!value)
                        {
                            // A falling edge counts the other way; the cycle 00, 10, 11, 01, 00
                            // (A, B) gives -1 four times, -4 in all, and the reverse cycle gives
                            // +4.
                            step *= -1;
                        }

                        count += step;


                        // The new level is stored only after the step is counted, because the step
                        // needs the other input's current level.
                        if (input == 0)
                            stateA = value;
                        else
                            stateB = value;
                    }
                }

            }

            //get the output of the sensor, devided by the sensor resolution
            internal int GetCount()
            {
                // Resolution is 2 when bit 6 of the port is set, otherwise 4 when bit 7 is set,
                // otherwise 1.
                if (count == 0)
                    return 0;

                int retVal;
                int resolution = ((port & (1 << 6)) != 0) ? 2 : (((port & (1 << 7)) != 0) ? 4 : 1);
                // Integer division truncates toward zero; with resolution 4 a count of 3 returns 0
                // and is kept for later.
                retVal = count / resolution;

                if (retVal != 0)
                    count = 0;

                return retVal;
            }

            /// <summary>
            /// return a converter
            /// </summary>
            /// <param name="serial">serial value of the converter</param>
            /// <param name="sensor">sensor wich should be updated</param>
            /// <returns></returns>
            internal static EncoderConverter Find(string serial, int sensor)
            {
                // The serial string must match the string used at mapping time.
                if (!converters.ContainsKey(serial))
                    return null;

                var bySensor = converters[serial];

                // Masks to the low 5 bits, like Create, then rounds odd indices down so both
                // inputs of a pair reach the same converter.
                sensor &= 31;

                if ((sensor & 1) == 1)
                    sensor--;

                if (!bySensor.ContainsKey(sensor))
                    return null;

                return bySensor[sensor];
            }

            //called at mapping, creates the converter
            internal static void Create(HardwareAddress address)
            {
                if (!converters.ContainsKey(address.serial))
                {
                    converters[address.serial] = new Dictionary<int, EncoderConverter>();
                }
                var bySensor = converters[address.serial];

                // Keys by the low 5 bits of the port, and an existing converter at that key is
                // replaced.
                int port = address.port & 31;
                bySensor[port] = new EncoderConverter(address);
            }

        }

        /// <summary>
        /// Separated class, which is called by callbacks
        /// </summary>
        private sealed class InputHandler
        {
            /// <summary>
            /// Set by ProcessArrival to the board serial; it is turned into a string for every
            /// address built below.
            /// </summary>
            public int serial;

            public InputHandler()
            {

            }

            //Input value changed, dispatch it
            internal void OnInputChange(object sender, InputChangeEventArgs e)
            {
                // Every digital change goes to the encoder converters first, which does nothing
                // when no converter matches, and then to Hal as 0 or 1.
                EncoderConverter.Update(this.serial.ToString(), e.Index, e.Value);

                Hal.instance.notifyInput(new HardwareAddress(NetworkConverter.AttachTemplate(164522), this.serial.ToString(), e.Index, null, null, null), e.Value == false ? 0 : 1);
            }

            //Sensor value changed, dispatch it
            internal void OnSensorChange(object sender, SensorChangeEventArgs e)
            {
                // The sensor is encoded as port (Index + 1) << 8, so sensor 0 becomes 256, which
                // ShowPath decodes again; the value is scaled by 1/1000, the same divisor ShowPath
                // uses.
                Hal.instance.notifyInputAnalog(new HardwareAddress(NetworkConverter.AttachTemplate(164522), this.serial.ToString(), ((e.Index + 1) << 8), null, null, null), null, (double)e.Value / 1000.0);
            }
        }
    }
}
