/*
 * Allocates a nullable Weight array whose slots all start without a value.
 */
using System;
using BeldaLor;

namespace ZenreVio
{

  internal sealed class PackageEventArgs
  {

        internal static Weight?[] DisableDisk(Int32 parentVersion)
        {
            return new Weight?[parentVersion];
        }
  }
}
