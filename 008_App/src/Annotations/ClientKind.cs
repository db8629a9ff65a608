/*
 * Classifies a client as Unknown, Object or Client; Unknown is zero, so an unset field reads as
 * Unknown.
 */
using System;
using System.ComponentModel.Design;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

namespace Annotations 
    {
    internal enum ClientKind {
        Unknown,
        Object,
        Client
        }
    }
