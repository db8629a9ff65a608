/*
 * Defines the nested types a CDU page works with: a parser that splits tagged text into a tree of
 * named and plain segments with character offsets, a flag enum that packs a page target number
 * together with key actions, a small index and text pair, and a page record. PathNode builds its
 * whole tree in its constructor, recursing into each named segment. Each child then hands the text
 * it did not read back to its parent, which carries on from there.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dispatch {
  internal partial class CduPage {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void ShowAtc(CduPage bs) { bs.Title = "ATC"; }
    /// <summary>Entry that the hidden key factories return; its members are not in the source.</summary>
    internal class PageEntry { }
    public struct ExtraData {
      public int Index;
      public string Text;
      public ExtraData(int bs, string bt) {
        Index = bs;
        Text = bt;
      }
    }

    public partial class PathNode {
      /// <summary>
      /// Uppercases the input, so every name and text in the tree is upper case. It then parses
      /// from offset 0 with no name, which makes this node the root.
      /// </summary>
      public PathNode(string bs)
        : this(bs.ToUpper(), null, 0) {
      }
      public List<PathNode> Children = new List<PathNode>();
      public string Name;
      public int StartOffset;
      public int EndOffset;
      public string Prefix;
      /// <summary>
      /// Text after this node's closing segment. It is set only when one is found, and the parent
      /// reads it to continue parsing.
      /// </summary>
      private string remainder;

      private PathNode(string bs, string bt, int bu) {
        StartOffset = bu;
        EndOffset = bu;
        Name = bt;
        do {
          int bv;
          // bw is the next segment's name, or null if there is none; bv is the count of plain
          // characters before it.
          string bw = ReadSegment(bs, out bv);
          bool bx = bw != null && bw.StartsWith("/");
          // Plain text ahead of a segment, the end of the input, or a closing segment ends the
          // current run of text.
          if (bw == null || bv > 0 | bx) {
            // A closing segment must carry this node's name after the slash. At the root the name
            // is null, so any closing segment there throws.
            if (bx && bw.Substring(1) != bt) throw new Exception("Parse error");
            if (bw == null) bv = bs.Length;
            // Leading text becomes Prefix only while the node is still empty; any later text is
            // added as a plain child node instead.
            if (Prefix == null && Children.Count == 0) {
              Prefix = bs.Substring(0, bv);
              EndOffset += Prefix.Length;
            } else if (bv > 0) {
              PathNode bz = new PathNode(bs.Substring(0, bv), null, bu);
              EndOffset = bz.EndOffset;
              Children.Add(bz);
            }
            if (bw == null | bx) {
              // Skips the text and the segment plus its two surrounding characters: with bv 3 and
              // segment "/ROW", the remainder starts at index 9.
              if (bw != null) remainder = bs.Substring(bv + 2 + bw.Length);
              return;
            }
            bu += bv;
          }
          // For an opening segment, the child parses the text after it and returns what follows
          // its own closing segment. The loop then continues on that text.
          PathNode by = new PathNode(bs.Substring(bv + bw.Length + 2), bw, bu);
          Children.Add(by); bs = by.remainder ?? ""; EndOffset = by.EndOffset;
          bu += by.Length;
        } while (bs.Length > 0);
      }
    }
    public struct ItemKind {
      [Flags]
      public enum KeyAction {
        /// <summary>
        /// The low byte, masked by GOTOPAGE, holds a page target number from 0x1 to 0x34; higher
        /// bits are combinable flags. For example, PUSH | GOTOROUTE is 0x208.
        /// </summary>
        NONE = 0, PUSHDATA = 0x100, PUSH = 0x200, COPY_VALUE = 0x400, DELETE = 0x800, SEL_DELETE = 0x1000, GOTO_OR_PUSH = 0x2000, UPDATE_FILTER = 0x4000,
        RETURN = 0x8000, COPY_STRING = 0x10000, GOTO_FIRST_PAGE_ON_PUSH = 0x20000, GOTO_WITH_CONTEXT = 0x40000, PUSH_HOLD_MESSAGE = 0x80000, GOTO_WITH_PAGE_NUMBER = 0x100000,
        GOTO_WITH_ID_AS_CONTEXT = 0x200000, GOTOPAGE = 0xFF, INOP = 0x1, GOTOMENU = 0x2, GotoFmc = 0x3, GOTOACARS = 0x4, GOTOINITREFINDEX = 0x5, GOTOPOSINIT = 0x6,
        GOTOIDENT = 0x7, GOTOROUTE = 0x8, GOTOBESTINITREF = 0x9, GOTOPERFINIT = 0xA, GOTOTAKEOFF = 0xB, GOTON1LIMIT = 0xC, GOTODEPARR = 0xD, GOTODEPARTURES = 0xE, GOTOARRIVALS = 0xF,
        GOTONAVSTATUS = 0x10, GOTOLEGS = 0x11, GOTOAPPROACH = 0x12, GOTOMAINT = 0x13, GOTOPOSITIONSETUP = 0x14, GOTOREFNAVDATAINDEX = 0x15, GOTOREFNAVDATANAVAID = 0x16,
        GOTOREFNAVDATAWPT = 0x17, GOTOREFNAVDATAAP = 0x18, GOTOREFNAVDATARWY = 0x19, GOTOHOLDFUNCTION = 0x1A, GOTOLEGSHOLD = 0x1B, GOTOHOLD = 0x1C, GOTOCLB = 0x1D,
        GotoCruise = 0x1E, GOTODESCEND = 0x1F, GOTOPROGRESS = 0x20, GOTOLEGSRTEDATA = 0x21, GOTOFIX = 0x22, GOTOCOMNAV = 0x23, GOTOMESSAGERECALL = 0x24, GOTOALTERNATE = 0x25,
        GOTONEARESTARPT = 0x26, GOTOFAILURES = 0x27, GOTOOFFSET = 0x28, GOTOENGOUT = 0x29, GOTOSELECTWPT = 0x2A, GOTO_FORECAST = 0x2B, GOTOGROUNDSERVICE = 0x2C,
        GOTOREFNAVDATASUMMARY = 0x2D, GOTOREFUEL = 0x2E, GOTOWEIGHT = 0x2F, GOTOTUNING = 0x30, GOTOBITE = 0x31, GotoVnav = 0x32, GOTOFMCCOMM = 0x33, GOTOATC = 0x34,
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ItemKind(KeyAction bs) { Action = bs; }
      public KeyAction Action;
    }

    public partial class CachedPage {
      /// <summary>
      /// Only Hint and the two transition callbacks can be set from outside; the other properties
      /// are set only within the class.
      /// </summary>
      public string Title { [MethodImpl(MethodImplOptions.NoInlining)] get { return title; } [MethodImpl(MethodImplOptions.NoInlining)] private set { title = value; } }
      public string Prefix { [MethodImpl(MethodImplOptions.NoInlining)] get { return prefix; } [MethodImpl(MethodImplOptions.NoInlining)] private set { prefix = value; } }
      public string Label { [MethodImpl(MethodImplOptions.NoInlining)] get { return label; } [MethodImpl(MethodImplOptions.NoInlining)] private set { label = value; } }
      public ItemKind Command { [MethodImpl(MethodImplOptions.NoInlining)] get { return command; } [MethodImpl(MethodImplOptions.NoInlining)] private set { command = value; } }
      public string Hint { [MethodImpl(MethodImplOptions.NoInlining)] get { return hint; } [MethodImpl(MethodImplOptions.NoInlining)] set { hint = value; } }
      public CduPage Owner { [MethodImpl(MethodImplOptions.NoInlining)] get { return owner; } [MethodImpl(MethodImplOptions.NoInlining)] private set { owner = value; } }
      public CduScreen.PageTextProvider EnterTransition { [MethodImpl(MethodImplOptions.NoInlining)] get { return enterTransition; } [MethodImpl(MethodImplOptions.NoInlining)] set { enterTransition = value; } }
      public CduScreen.PageTextProvider ExitTransition { [MethodImpl(MethodImplOptions.NoInlining)] get { return exitTransition; } [MethodImpl(MethodImplOptions.NoInlining)] set { exitTransition = value; } }

      private string title, prefix, label; private ItemKind command; private string hint; private CduPage owner;
      private CduScreen.PageTextProvider enterTransition, exitTransition, pendingTransition; private CachedPage.CacheChangedHandler options;
    }
  }
}
