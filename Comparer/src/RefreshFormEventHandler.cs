/*
 * Declares the callback signature for handlers that receive only the sender.
 */
using System.Collections.Generic;

namespace Comparer
{
    public delegate void RefreshFormEventHandler(object sender);
}
