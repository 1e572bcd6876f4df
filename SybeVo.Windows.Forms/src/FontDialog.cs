using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SybeVo.GetFolderInfo;

namespace SybeVo.Windows.Forms
{
	/// <summary>
	/// The font picker: lists the faces of the font files in the device's Windows folder, by the
	/// names read from each file, and with FontNameOnly false a size too.
	/// </summary>
	public class FontDialog : IDisposable
	{
		private Form form = new Form();
		private ListBox faceList = new ListBox();
		private Label sizeLabel = new Label();
		private NumericUpDown size = new NumericUpDown();
		private Button okButton = new Button();
		private Button cancelButton = new Button();

		private ArrayList faces = new ArrayList();	// Face, in the list's order
		private Font selectedFont;
		private Face chosen;

		private class Face
		{
			public string Name;
			public string Path;
			public FontNameID ID;

			public override string ToString()
			{
				return Name;
			}
		}

		public FontDialog()
		{
			form.Text = "フォントの選択";
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MinimizeBox = false;
			form.MaximizeBox = false;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ClientSize = new Size(240, 268);

			faceList.SetBounds(8, 8, 224, 192);
			sizeLabel.Text = "サイズ";
			sizeLabel.SetBounds(8, 210, 56, 20);
			size.SetBounds(64, 208, 64, 20);
			size.Minimum = 1;
			size.Maximum = 72;
			size.Value = 9;
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.SetBounds(88, 238, 68, 24);
			cancelButton.Text = "キャンセル";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(164, 238, 68, 24);

			form.Controls.AddRange(new Control[] { faceList, sizeLabel, size, okButton, cancelButton });
			form.AcceptButton = okButton;
			form.CancelButton = cancelButton;
		}

		/// <summary>
		/// True to choose a face only; false (the default) to choose a face and a size.
		/// </summary>
		public bool FontNameOnly { get; set; }

		/// <summary>
		/// Set: the face (and size) the list starts at, if it lists that face. After OK: the
		/// chosen face at the chosen size.
		/// </summary>
		public Font SelectedFont {
			get { return selectedFont; }
			set { selectedFont = value; }
		}

		/// <summary>The chosen face's name as the list shows it.</summary>
		public string FontName {
			get { return chosen.Name; }
		}

		/// <summary>The names stored inside the chosen face's font file.</summary>
		public FontNameID FontNameID {
			get { return chosen.ID; }
		}

		/// <summary>The full path of the font file that holds the chosen face.</summary>
		public string FontPath {
			get { return chosen.Path; }
		}

		public DialogResult ShowDialog()
		{
			ReadFaces();
			faceList.Items.Clear();
			faceList.Items.AddRange(faces.ToArray());
			sizeLabel.Visible = ! FontNameOnly;
			size.Visible = ! FontNameOnly;

			faceList.SelectedIndex = faceList.Items.Count > 0 ? 0 : -1;
			if( selectedFont != null ){
				// Mono stands another family in for a face the machine lacks, so the name asked
				// for is the original one.
				string name = selectedFont.OriginalFontName != null ? selectedFont.OriginalFontName : selectedFont.Name;
				for( int i = 0; i < faces.Count; i++ ){
					if( string.Compare(((Face)faces[i]).Name, name, true) == 0 ){
						faceList.SelectedIndex = i;
						break;
					}
				}
				size.Value = Math.Max(size.Minimum, Math.Min(size.Maximum, (decimal)selectedFont.Size));
			}

			DialogResult result = form.ShowDialog();
			if( result == DialogResult.OK && faceList.SelectedIndex >= 0 ){
				chosen = (Face)faces[faceList.SelectedIndex];
				selectedFont = new Font(chosen.Name, (float)size.Value, FontStyle.Regular);
			}
			else if( result == DialogResult.OK ){
				result = DialogResult.Cancel;
			}
			return result;
		}

		/// <summary>
		/// Lists every face of the .ttf and .ttc files in the Windows folder, once per name, in
		/// the order of the names.
		/// </summary>
		private void ReadFaces()
		{
			SortedList names = new SortedList(StringComparer.OrdinalIgnoreCase);
			string folder = SHFolderInfo.GetSpecialFolderPath(SHFolderInfo.SpecialFolderType.CSIDL_WINDOWS);
			ArrayList files = new ArrayList();
			files.AddRange(Directory.GetFiles(folder, "*.ttf"));
			files.AddRange(Directory.GetFiles(folder, "*.ttc"));
			files.Sort();
			foreach( string path in files ){
				FontNameID[] ids;
				try{
					ids = FontNameID.Read(path);
				}
				catch( Exception ){
					continue;	// not a font file this can read
				}
				foreach( FontNameID id in ids ){
					if( id.FamilyName == null || names.ContainsKey(id.FamilyName) ){
						continue;
					}
					Face face = new Face();
					face.Name = id.FamilyName;
					face.Path = path;
					face.ID = id;
					names.Add(face.Name, face);
				}
			}
			faces = new ArrayList(names.Values);
		}

		public void Dispose()
		{
			form.Dispose();
		}
	}
}
