/*
 * Callback signature reporting a changed value along with its sender object and string key.
 */
using System;

namespace Dispatch
{
    delegate void ValueChangedHandler(Object o, String key, Object value);
}
