/*
 * Keeps one entry per string key, pairing a registry value with a button and a check box. SetForm
 * reads each value as a color: a non-empty color paints the button and ticks the box, otherwise
 * the button turns white and the box is cleared. Write and Delete send changes back to the
 * registry. The lookup methods map a check box back to its key or button.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;


namespace PocketHand2
{
	internal class FormControl : Hashtable
	{
		public object[] this[object key] {
			get {
				// Entries are three-element arrays built by Add: slot 0 is the registry value,
				// slot 1 the button, slot 2 the check box.
				return (object[])base[key];
			}
			set {
				base[key] =  value;
			}
		}
		public RegistryValue Add(string key, RegistryValue rv, Button button, CheckBox checkbox)
		{
			base.Add(key, new object[3]{rv, button, checkbox});
			return rv;
		}
		public void SetForm()
		{
			foreach(string key in this.Keys)
			{
				this.SetForm(key);
			}
		}

		public void SetForm(string key)
		{
			RegistryValue rv = (RegistryValue)this[key][0];
			Button button = (Button)this[key][1];
			CheckBox cb = (CheckBox)this[key][2];

			// The color converter is set before Value is read and cast to Color below.
			rv.ValueConverter = ColorToBytesConverter.GetInstance();
			if((System.Drawing.Color)rv.Value != System.Drawing.Color.Empty)
			{
				button.BackColor = (System.Drawing.Color)rv.Value;
				cb.Checked = true;
			}
			else
			{
				button.BackColor = System.Drawing.Color.White;
				cb.Checked = false;
			}
		}

		public bool Write(string key, System.Drawing.Color c)
		{
			RegistryValue rv = (RegistryValue)this[key][0];
			rv.Value = c;
			return rv.Write();
		}

		public bool Delete(string key)
		{
			RegistryValue rv = (RegistryValue)this[key][0];
			return rv.Delete();
		}

		public string GetRelationalKey(CheckBox cb)
		{
			// Searches every entry in turn and throws ArgumentException when no entry holds this
			// check box.
			foreach(string key in this.Keys)
			{
				object[] o = this[key];
				if (((CheckBox)o[2]).Equals(cb))
					return key;
			}
			throw new ArgumentException("Not found key");
		}
		public System.Windows.Forms.Button GetRelationalButton(CheckBox cb)
		{
			foreach(string key in this.Keys)
			{
				object[] o = this[key];
				if (((CheckBox)o[2]).Equals(cb))
					return (System.Windows.Forms.Button)o[1];
			}
			throw new ArgumentException("Not found button");
		}
	}
}
