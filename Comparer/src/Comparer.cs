/*
 * Holds plugin entries and plugin field descriptions as plain public fields. Comparer, WLXPlug and
 * Plug each keep a path and an extension list, and each derives a display name from the path's
 * last segment. ToString returns that name, so a list control shows it. Each of the three adds its
 * own extra string. PlugField pairs a name with two integers and an optional units string.
 */
using System;
using System.Collections.Generic;

namespace Comparer
{
    public class Comparer
    {
        public string _path;
        public string _name;
        public string _exts;
        public string _param;
        /// <summary>
        /// Leaves every field null, so ValName cannot run until _path has been assigned.
        /// </summary>
        public Comparer() { }
        public Comparer(string path, string exts, string param)
        {
            this._path = path;
            // Keeps what follows the last separator, so "/plug/a.dll" gives "a.dll". With no
            // separator the whole path is kept.
            this._name = path.Remove(0, path.Remove(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1).Length); // get name;
            this._exts = exts;
            this._param = param;
        }
        public override string ToString()
        {
            return _name;
        }
        public void ValName() // recalculating name
        {
            // Must be called after _path is changed directly, because _name is not kept in step on
            // its own. It uses the same last-separator split as the constructor.
            this._name = _path.Remove(0, _path.Remove(_path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1).Length);
        }
    }

    public class WLXPlug
    {
        public string _path;
        public string _name;
        public string _exts;

        /// <summary>
        /// Leaves _path null, so ValName cannot be called until it is assigned.
        /// </summary>
        public WLXPlug(){}
        public WLXPlug(string path, string exts)
        {
            this._path = path;
            // Same last-separator split as Comparer: on Windows "C:\wlx\view.wlx" gives
            // "view.wlx".
            this._name = path.Remove(0, path.Remove(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1).Length); // get name;
            this._exts = exts;
        }
        public override string ToString()
        {
            return _name;
        }
        public void ValName() // recalculating name
        {
            // Recomputes _name from the current _path, so call it after assigning _path directly.
            this._name = _path.Remove(0, _path.Remove(_path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1).Length);
        } 
    }

    /// <summary>
    /// A content plugin entry, the same shape as WLXPlug plus the chosen fields.
    /// </summary>
    public class Plug
    {
        public string _path;
        public string _name;
        public string _exts;
        public string _fields;

        public Plug(string path, string exts, string fields)
        {
            this._path = path;
            this._name = path.Remove(0, path.Remove(path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1).Length); // get name;
            this._exts = exts;
            this._fields = fields;
        }
        public override string ToString()
        {
            return _name;
        }
        public void ValName() // recalculating name
        {
            // Recomputes _name from the current _path, so call it after assigning _path directly.
            this._name = _path.Remove(0, _path.Remove(_path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1).Length);
        }
    }

    public class PlugField
    {
        public string _name = "";
        public int _max = 0;
        public int _type = 0;
        public string _units = "";

        /// <summary>
        /// The three-argument form leaves _units as the empty string set by its initializer.
        /// </summary>
        public PlugField(string name, int max, int type)
        {
            this._name = name;
            this._max = max;
            this._type = type;
        }
        public PlugField(string name, int max, int type, string units)
        {
            this._name = name;
            this._max = max;
            this._type = type;
            this._units = units;
        }
    }
}
