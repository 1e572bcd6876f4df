using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Convertisseur des valeurs de Registry to Color dans l'optique des valeurs Windows CE
	/// Travail en Singleton
	/// </summary>
	public class ColorToBytesConverter	:	IValueConvertable {


		private static ColorToBytesConverter instance;

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private ColorToBytesConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de ColorToBytesConverter
		/// </summary>
		/// <returns>Instance de ColorToBytesConverter</returns>
		public static ColorToBytesConverter GetInstance() {
			// Si l'instance n'existe pas, on la crée
			if (instance == null) {
				instance = new ColorToBytesConverter();
			}

			// On retourne l'instance
			return instance;
		}
		#endregion


		#region IValueConvertable
		/// <summary>
		/// Converti une valeur de base de registre (Byte) en une valeur C# (Color)
		/// </summary>
		/// <param name="source">Valeur de la base de registre</param>
		/// <returns>Valeur C#</returns>
		public object ConvertToValue(object source) {
			// Si la valeur est null, on retourne la valeur vide de la classe
			if (source == null) {
				// A missing value reads as Color.Empty, which writes back as null.
				return GetEmpty();
			}

			// Si le type n'est pas bon, on lève une erreur
			if (!source.GetType().Equals(typeof(byte[]))) {
				throw new ArgumentException();
			}

			// Sinon on retourne la valeur
			return BytesToColor((byte[])source);
		}

		/// <summary>
		/// Converti une valeur C# (Color) en valeur de base de registre (Byte)
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de la base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si la valeur est null, on retourne null
			if (source == null) {
				return null;
			}

			// Si elle est du mauvais type, on lève une erreur
			if (!source.GetType().Equals(typeof(System.Drawing.Color))) {
				throw new ArgumentException();
			}

			// Si la couleur passée est Color.Empty, on retourne null
			if (source.Equals(System.Drawing.Color.Empty)) {
				// Color.Equals also compares known-colour state and name. Only Color.Empty itself
				// maps to null, and a transparent black built with FromArgb is still written as
				// bytes.
				return null;
			}

			// On crée un tableau de 4 :
			//	- Rouge
			//	- Vert
			//	- Bleu
			//	- Champ vide (Windows CE)
			byte[] retour = new byte[4];

			// Alpha is dropped: the colour is stored as R, G and B plus a fourth byte.
			retour[0] = ((System.Drawing.Color)source).R;
			retour[1] = ((System.Drawing.Color)source).G;
			retour[2] = ((System.Drawing.Color)source).B;


			// The fourth byte keeps the 0 from array creation. Color.FromArgb(128, 10, 20, 30) is
			// written as {10, 20, 30, 0}.
			return retour;
		}

		/// <summary>
		/// Retourne la valeur vide de la classe
		/// </summary>
		/// <returns>Valeur vide de la classe</returns>
		public object GetEmpty() {
			return System.Drawing.Color.Empty;
		}

		/// <summary>
		/// Retourne si la valeur passé en paramètre équivalent à la valeur vide de la classe
		/// </summary>
		/// <param name="value">Valeur à comparer</param>
		/// <returns>Tu true si les 2 sont les mêmes, sinon false; </returns>
		public bool EmptyEquals(object value) {
			// value must not be null. A colour read from a non-empty array is opaque and so never
			// Equal to Color.Empty. Only an empty or missing value counts as empty.
			return value.Equals(GetEmpty());
		}
		#endregion

		#region Privates
		/// <summary>
		/// Converti un tableau de Byte en une couleur
		/// </summary>
		/// <param name="colorRGBArray">Tableau de Byte à convertir</param>
		/// <returns>Color correspondant au tableau de Byte</returns>
		private System.Drawing.Color BytesToColor(byte[] colorRGBArray) {
			// Si la valeur est vide, on retourne la valeur vide de la classe
			if (colorRGBArray.Length < 1) {
				// An empty array reads as Color.Empty. Otherwise only the first three bytes are
				// used, and extras such as the written fourth byte are skipped. Missing channels
				// stay 0, so {255} reads as (255, 0, 0). Alpha always comes back as 255.
				return System.Drawing.Color.Empty;
			}

			// On crée un tableau de 3 valeurs
			//	- Rouge
			//	- Vert
			//	- Bleu
			int[] rgb = new int[3];

			// Position courante du travail
			int _count = 0;

			// Si le tableau est null, on retourne la couleur par défaut
			if (colorRGBArray == null) {
				return default(System.Drawing.Color);
			}

			// On itère sur les valeurs du tableau bytes 
			for (int i = 0; i < colorRGBArray.Length; i++) {
				// Sans dépasser 2 c'est pas logique d'aller au dessus
				if (_count <= 2) {
					// On affecte la valeur convertie en int32 dans le tableau rgb
					rgb[_count] = Convert.ToInt32(colorRGBArray[i]);
					// On incrémente le compteur
					_count++;
				}
			}

			// On retourne la couleur correspondante aux valeurs d'indice 0,1,2 du tableau
			return System.Drawing.Color.FromArgb(rgb[0], rgb[1], rgb[2]);
		}
		#endregion

	}
}
