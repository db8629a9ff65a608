/*
 * Holds the aircraft-side bridge object, a partial class that both exposes named data values and
 * keeps references to the many components it sits between. Most members are plain accessors:
 * component fields are read through public properties whose setters are private, so only code
 * inside this class can swap a component. A few properties carry DataRefAttribute keys and either
 * store a value locally, read product or process information, or forward to the Core backend.
 * Freeze state lives in two places that never touch each other here: the public FreezeActive flag,
 * flipped by ActivateFreeze and DeactivateFreeze, and the backend's fuel freeze, reached through
 * FuelFreeze and IsFuelFrozen.
 */
namespace Aircraft_Systems
{
	internal partial class AircraftBridge : global::Aircraft_Systems.IAircraftDataRefs, global::Aircraft_Systems.IValueStore
	{
		/// <summary>
		/// Backs the Context property and, like the other component fields through filter, can be
		/// written only inside this class; as a reference field it reads as null until something
		/// assigns it.
		/// </summary>
		private global::Aircraft_Systems.ElectricalContext context;

		private global::ChannelHandle channel;

		private global::ControlPanel profile;

		private global::TransportLayer transport;

		private global::MessageHandler handler;

		private global::ListenerHandle listener;

		private global::Aircraft_Systems.WarningLookup scheduler;

		private global::RegistryEntry registry;

		private global::MapperRule mapper;

		private global::Aircraft_Systems.MiscSystemsPanel formatter;

		private global::DecoderState decoder;

		private global::EncoderSettings encoder;

		private global::InputValidator validator;

		private global::ReaderChannel reader;

		private global::WriterChannel writer;

		private global::BufferPool buffer;

		private global::QueueItem queue;

		private global::CacheStore cache;

		private global::LogSink logger;

		private global::MonitorProbe monitor;

		private global::Aircraft_Systems.SolriRiaPlugin router;

		private global::Aircraft_Systems.AuralWarningSystem filter;

		private string[] tags;

		private string warningMessage;

		private bool isReady;

		private bool isStarted;

		/// <summary>
		/// Options is a public field, not a property, so any caller can replace the whole
		/// configuration object at any time without this class being told of the change.
		/// </summary>
		public global::ConfigurationSource Options;

		/// <summary>
		/// Backend that FuelFreeze and IsFuelFrozen forward to; both dereference it without a null
		/// check, so it must be assigned before either is used or a NullReferenceException is
		/// thrown.
		/// </summary>
		private global::Aircraft_Systems.IAircraftBackend Core;

		private bool isPaused;

		private bool isLoaded;

		/// <summary>
		/// Public and settable from outside as well as through ActivateFreeze and DeactivateFreeze;
		/// nothing here links it to Core's fuel freeze, so setting it true does not freeze fuel by
		/// itself.
		/// </summary>
		public bool FreezeActive;

		private string statusText;

		private byte flapsPosition;

		private bool muted;

		private bool isEnabled;

		private bool autoThrottleSwitch;

		private int repositionAltitude;

		private int pollInterval;

		private int repositionSpeed;

		private int repositionVerticalSpeed;

		private int port;

		private int index;

		private double lastValue;

		private double repositionLongitude;

		private bool hasChanged;

		private bool isRunning;

		private double pilotGuidancePitch;

		private double offset;

		private double threshold;

		private bool isArmed;

		private bool isSuspended;

		private global::Aircraft_Systems.AircraftBridge.FuelFreezeHandler fuelFreezeHandler;

		private global::Aircraft_Systems.AircraftBridge.DisplayListener panelListener;

		private bool isInitialized;

		/// <summary>
		/// The new modifier marks this as hiding an Instance member seen through IAircraftDataRefs;
		/// the getter reads that shared instance and casts it, so whatever was registered there
		/// must be an AircraftBridge. A null instance comes back as null, while an instance of
		/// another IAircraftDataRefs implementation makes the explicit cast throw
		/// InvalidCastException. Each accessor in this class is marked NoInlining, which keeps the
		/// JIT from folding it into its callers.
		/// </summary>
		public new static global::Aircraft_Systems.AircraftBridge Instance
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (global::Aircraft_Systems.AircraftBridge)global::Aircraft_Systems.IAircraftDataRefs.Instance;
			}
		}

		/// <summary>
		/// Context and the properties after it down to AuralWarnings each return their field as is
		/// and keep a private setter, so callers share the same component object rather than a copy
		/// and cannot replace it themselves.
		/// </summary>
		public global::Aircraft_Systems.ElectricalContext Context
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return context;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				context = value;
			}
		}

		public global::ChannelHandle Channel
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return channel;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				channel = value;
			}
		}

		public global::ControlPanel Profile
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return profile;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				profile = value;
			}
		}

		public global::TransportLayer Transport
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return transport;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				transport = value;
			}
		}

		public global::MessageHandler Handler
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return handler;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				handler = value;
			}
		}

		public global::ListenerHandle Listener
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return listener;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				listener = value;
			}
		}

		public global::Aircraft_Systems.WarningLookup Scheduler
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return scheduler;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				scheduler = value;
			}
		}

		public global::RegistryEntry Registry
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return registry;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				registry = value;
			}
		}

		public global::MapperRule Mapper
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return mapper;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				mapper = value;
			}
		}

		public global::Aircraft_Systems.MiscSystemsPanel Formatter
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return formatter;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				formatter = value;
			}
		}

		public global::DecoderState Decoder
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return decoder;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				decoder = value;
			}
		}

		public global::EncoderSettings Encoder
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return encoder;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				encoder = value;
			}
		}

		public global::InputValidator Validator
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return validator;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				validator = value;
			}
		}

		public global::ReaderChannel Reader
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return reader;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				reader = value;
			}
		}

		public global::WriterChannel Writer
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return writer;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				writer = value;
			}
		}

		public global::BufferPool Buffer
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return buffer;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				buffer = value;
			}
		}

		public global::QueueItem Queue
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return queue;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				queue = value;
			}
		}

		public global::CacheStore Cache
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return cache;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				cache = value;
			}
		}

		public global::LogSink Logger
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return logger;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				logger = value;
			}
		}

		public global::MonitorProbe Monitor
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return monitor;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				monitor = value;
			}
		}

		public global::Aircraft_Systems.SolriRiaPlugin Router
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return router;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				router = value;
			}
		}

		/// <summary>
		/// Reads and writes the field named filter, not a field named after the property, so
		/// renaming either side must keep the pair in step.
		/// </summary>
		public global::Aircraft_Systems.AuralWarningSystem AuralWarnings
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return filter;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private set
			{
				filter = value;
			}
		}

		/// <summary>
		/// Both get and set pass the array reference straight through, so a caller that keeps the
		/// array it passed in, or one it read out, can change the tags in place; null is stored as
		/// given.
		/// </summary>
		public string[] Tags
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return tags;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				tags = value;
			}
		}

		/// <summary>
		/// The attribute pairs the property with the key DEU.PFDWarning and a description; the
		/// setter stores any string, null or empty included, with no trimming or length check, and
		/// the getter returns it unchanged.
		/// </summary>
		[global::Aircraft_Systems.DataRefAttribute("DEU.PFDWarning", "Shows custom message on PFD")]
		public string WarningMessage
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return warningMessage;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				warningMessage = value;
			}
		}

		/// <summary>
		/// Has no state of its own: both accessors go straight to Core, so two reads can differ if
		/// the backend changes in between, and the value is independent of the FreezeActive flag.
		/// </summary>
		[global::Aircraft_Systems.DataRefAttribute("simulator.fuelFreeze", "Control for enabling fuel freeze")]
		public bool FuelFreeze
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Core.FuelFreeze;
			}
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				Core.FuelFreeze = value;
			}
		}

		/// <summary>
		/// Has only a getter, so it is read-only from C#; the value is fetched from the static
		/// ProtocolData.version on every read rather than cached, and if that version object is
		/// null the read throws.
		/// </summary>
		[global::Aircraft_Systems.DataRefAttribute("system.version", "Full version string of the Zenrevio system instance")]
		public string SystemVersion
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return global::ObdeTro.ProtocolData.version.FullVersion;
			}
		}

		/// <summary>
		/// Also read-only and recomputed on each read, returning the static product name field as
		/// it stands at that moment.
		/// </summary>
		[global::Aircraft_Systems.DataRefAttribute("system.productName", "Name of the running GalbeRia-AR product")]
		public string ProductName
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return global::ObdeTro.ProtocolData.productName;
			}
		}

		/// <summary>
		/// Returns the current application domain's base directory, the folder the runtime probes
		/// for assemblies, not the process working directory, so changing the working directory at
		/// run time does not change this value.
		/// </summary>
		[global::Aircraft_Systems.DataRefAttribute("system.productFolder", "GalbeRia system folder")]
		public string ProductFolder
		{
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return global::System.AppDomain.CurrentDomain.BaseDirectory;
			}
		}

		/// <summary>
		/// Only clears the public flag; it does not call Core, so the backend's fuel freeze stays
		/// as it was.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DeactivateFreeze()
		{
			FreezeActive = false;
		}

		/// <summary>
		/// Sets the flag and nothing else; calling it twice is harmless since the field is simply
		/// assigned true again.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ActivateFreeze()
		{
			FreezeActive = true;
		}

		/// <summary>
		/// Asks Core through its own method rather than reading the FuelFreeze property or
		/// FreezeActive, so the answer reflects the backend alone and needs Core to be assigned
		/// first.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsFuelFrozen()
		{
			return Core.IsFuelFrozen();
		}
	}
}
