/*
 * Adapts a bool delegate into a read-only switch: getState calls the delegate each time and
 * returns 1 for true and 0 for false, while name and domain stay as given.
 */
using BeldaLor;

namespace ZenreVio
{
	public sealed partial class EditorStack : CyvoTor.ISwitch 
	{
		public delegate bool CommandSettings();

		private string name;

		private Domain propStoreLength;

		private CommandSettings stateProvider;
		
		public EditorStack(string name, BeldaLor.Domain domain, CommandSettings stateProvider)
		{
			this.name = name;
			this.propStoreLength = domain;
			this.stateProvider = stateProvider;
		}
		
		public int getState()
		{
			if (!stateProvider())
			{
				return 0;
			}
			return 1;
		}
		
		public Domain getDomain()
		{
			return propStoreLength;
		}
		
		public string getName()
		{
			return name;
		}
		
	}
}
