/*
 * Holds a display text paired with a value of any type, for use as a list or combo item. ToString
 * returns the text, so a control shows it, and the Shortname accessors read the value back in the
 * type the caller needs.
 */
using BulkMailer.Properties;
using KS.Common;
using KS.ErrorHandler;
using System;
using System.Windows.Forms;

namespace BulkMailer
{
    public class ComboPair
    {
        string SValue = "";
        object IValue ;
        public string LongName
        {
            get
            {
                return this.SValue;
            }
            set
            {
                this.SValue = value;
            }
        }


        public Int16 ShortnameInt16
        {
            get
            {
                // This is an unboxing cast, so it throws InvalidCastException unless the stored
                // value is exactly an Int16 (a boxed Int32 1 fails here), and
                // NullReferenceException for null.
                return (Int16)this.IValue;
            }
        }


        public Int32 ShortnameInt32
        {
            get
            {
                return (Int32)this.IValue;
            }
        }
        public string ShortnameString
        {
            get
            {
                return Convert.ToString(this.IValue); 

            }
        }
        public Single ShortnameSingle
        {
            get
            {
                // Convert accepts other numeric types and numeric strings, and yields 0 for null.
                return Convert.ToSingle(this.IValue); 

            }
        }

        public ComboPair(string StringVal, object IntVal)
        {

            this.SValue = StringVal;
            this.IValue = IntVal;

        }
        public override string ToString()
        {
            return this.SValue;
        }
    }
}
