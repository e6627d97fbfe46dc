/*
 * Declares the callback signature for handlers given a field string, index and size.
 */
using System.Collections.Generic;

namespace Comparer
{
    public delegate void MyFieldsEventHandler(object sender, string fieldstr, int index, System.Drawing.Size size);
}
