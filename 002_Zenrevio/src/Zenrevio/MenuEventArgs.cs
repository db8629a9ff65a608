/*
 * Base for every callout StubSet plays. While keywordsMap is true the callout is blocked. StubSet
 * clears it through GenerateAssistant once ProcessDirectory holds and nextAllowed has passed.
 * After playing, HideNetwork blocks it again and sets nextAllowed FreeNode seconds ahead.
 * propStoreLength is the priority, where lower wins, and activePath forces AttachRegistry true
 * during the voice test.
 */
using System;

namespace ZenreVio
{
    internal class MenuEventArgs
    {
        private CyvoTor.Audio audio;
        internal int propStoreLength;
        internal bool keywordsMap = true;
        private DateTime nextAllowed;
        internal bool activePath = false;

        internal MenuEventArgs(string soundName, string soundFile, int priority)
		{
            this.audio = new CyvoTor.Audio(soundName, soundFile, false, null, true);
            this.propStoreLength = priority;
		}

		internal virtual bool CopyImage()
		{
			return false;
		}

		internal virtual bool ProcessDirectory()
		{
			return true;
		}

		internal bool AttachRegistry()
		{
			if (this.activePath)
				return true;
			else
				return this.IncreaseQueue();
		}

		internal virtual CyvoTor.Audio CloseView()
		{
			return this.audio;
		}

		internal virtual bool IncreaseQueue()
		{
			return false;
		}

		internal virtual void HideNetwork()
		{
			this.CloseView().play(1);
			this.keywordsMap = true;
			DateTime now = DateTime.Now;
			this.nextAllowed = now.AddSeconds((double)this.FreeNode());
		}

		internal virtual float FreeNode()
		{
			return 4;
		}

		internal bool GenerateAssistant()
		{
			return this.keywordsMap && this.ProcessDirectory() && DateTime.Now.Subtract(this.nextAllowed).TotalSeconds >= 0;
		}

        internal virtual float EditRegistry()
        {
			return 2;
		}

        internal virtual bool ViewResource
        {
            get { return this.audio.enabled; }
        }

        internal virtual void QuoteImage()
		{
			this.keywordsMap = true;
		}
	}
}
