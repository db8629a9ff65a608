/*
 * Provides a serializable base for runnable entries whose display string is their Text, and one
 * entry whose Execute starts a process with a fixed web address.
 */
using System;

namespace AlteLin
{
    [Serializable]
    abstract internal class ActionItem
    {
        private string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        protected ActionItem()
        {
            // Starting from an empty string keeps ToString from returning null before any text is
            // set.
            Text = string.Empty;
        }

        public abstract void Execute();

        public override string ToString()
        {
            return Text;
        }
    }

    class ShopLinkItem : ActionItem
    {
        public override void Execute()
        {
            System.Diagnostics.Process.Start("https://shop.example");
        }
    }
}
