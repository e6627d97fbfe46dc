/*
 * Declares the callback signature for handlers given a number, a bitmap and an icon flag.
 */
using System.Collections.Generic;

namespace Comparer
{
    public delegate void MyUpdaterEventHandler(object sender, int nr, System.Drawing.Bitmap pict, bool isicon);
}
