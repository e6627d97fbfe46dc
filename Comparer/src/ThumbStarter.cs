/*
 * Generates one or two thumbnails by running ThumbGenerator.GiveThumb on background threads, and
 * blocks the caller until they finish. Each generator is tagged 1 or 2 and reports through
 * UpdateLabel, which stores the bitmap in pict1 or pict2 and the icon flag in icon1 or icon2.
 * Callers read those public fields once a Start method returns. The threads are kept in fields so
 * CleanThreads can abort any that are still alive.
 */
using System.Threading;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comparer
{
    class ThumbStarter
    {
        private ThreadStart _t1start;
        private Thread _t1;
        private ThreadStart _t2start;
        private Thread _t2;
        private ThreadStart _tstart;
        private Thread _t;
        public Image pict1;
        public Image pict2;
        public bool icon1;
        public bool icon2;

        public ThumbStarter(){
            pict1 = null;
            pict2 = null;
            icon1 = false;
            icon2 = false;
        }//Konstruktor

        public void StartProcedure(string filename, int wid1, int thumbheight, List<string> lista)
        {
            // Only the flags are reset; pict1 and pict2 keep the previous images until a generator
            // reports a non-null bitmap.
            this.icon1 = false;
            this.icon2 = false;
            ThumbGenerator tgen = new ThumbGenerator(filename, wid1, thumbheight, lista, 1);
            tgen.UpdateLabel += new MyUpdaterEventHandler(this.UpdateLabel);
            this._tstart = new ThreadStart(tgen.GiveThumb);
            this._t = new Thread(this._tstart);
            this._t.IsBackground = true;
            this._t.Start();
            // Join blocks the calling thread until the thumbnail is done, so pict1 and icon1 are
            // set when this returns.
            this._t.Join();
        }//StartProcedure

        public void StartProcedures(string filename1, string filename2, int wid1, int wid2, int thumbheight, List<string> lista, List<string> lista2)
        {
            this.icon1 = false;
            this.icon2 = false;
            ThumbGenerator tgen = new ThumbGenerator(filename1, wid1, thumbheight, lista, 1);
            tgen.UpdateLabel += new MyUpdaterEventHandler(this.UpdateLabel);
            this._t1start = new ThreadStart(tgen.GiveThumb);
            this._t1 = new Thread(this._t1start);
            this._t1.IsBackground = true;
            // The first thread starts before the second generator is built, and neither is joined
            // until both run, so the two thumbnails are made concurrently.
            this._t1.Start();
            ThumbGenerator tgen2 = new ThumbGenerator(filename2, wid2, thumbheight, lista2, 2);
            tgen2.UpdateLabel += new MyUpdaterEventHandler(this.UpdateLabel);
            this._t2start = new ThreadStart(tgen2.GiveThumb);
            this._t2 = new Thread(this._t2start);
            this._t2.IsBackground = true;
            this._t2.Start();
            this._t1.Join();
            this._t2.Join();

        }//StartProcedures

        /// <summary>
        /// The number passed to the generator chooses the slot, and numbers other than 1 and 2 are
        /// ignored. A null bitmap keeps the old picture, but the icon flag is still overwritten.
        /// </summary>
        public void UpdateLabel(object sender, int numer, Bitmap bmp, bool ikona)
        {
            switch (numer)
            {
                case 1:
                    if(bmp != null)
                        this.pict1 = bmp;
                    this.icon1 = ikona;
                    break;
                case 2:
                    if (bmp != null)
                        this.pict2 = bmp;
                    this.icon2 = ikona;
                    break;
            }//switch
        }//UpdateLabel

        public void CleanThreads(){
            // Each thread field is checked on its own, so slots that were never started are null
            // and are skipped.
            if (this._t != null)
            {
                if (this._t.IsAlive)
                {//wysypywanie threada
                    this._t.Abort();
                }//if aktywny
            }//!null

            if (this._t1 != null)
            {
                if (this._t1.IsAlive)
                {//wysypywanie threada
                    this._t1.Abort();
                }//if aktywny
            }//!null

            if (this._t2 != null)
            {
                if (this._t2.IsAlive)
                {//wysypywanie threada
                    this._t2.Abort();
                }//if aktywny
            }//!null
        }//CleanThreads
    }
}
