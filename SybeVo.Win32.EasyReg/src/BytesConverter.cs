using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Convertisseur des valeurs en bytes
	/// Travail en Singleton
	/// </summary>
	public class BytesConverter	:	IValueConvertable {


		private static BytesConverter instance;

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private BytesConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de BytesConverter
		/// </summary>
		/// <returns>Instance de BytesConverter</returns>
		public static BytesConverter GetInstance() {
			// Si l'instance n'existe pas on la crée
			if (instance == null) {
				instance = new BytesConverter();
			}

			// On retourne l'instance
			return instance;
		}
		#endregion


		#region IValueConvertable

		/// <summary>
		/// Converti une valeur de base de registre (Byte) en une valeur C#
		/// </summary>
		/// <param name="source">Valeur de la base de registre</param>
		/// <returns>Valeur C#</returns>
		public object ConvertToValue(object source) {
			// Si la valeur est null, on retourne la valeur vide de la classe
			if (source == null) {
				// A missing value becomes a new zero-length array rather than null.
				return GetEmpty();
			}

			// Si le type n'est pas bon, on lève une erreur
			if (!source.GetType().Equals(typeof(byte[]))) {
				// Only an exact byte[] passes. The same array instance is returned on read and on
				// write, not a copy, so later edits by the caller reach the converted value.
				throw new ArgumentException();
			}

			// Sinon on retourne la valeur
			return (byte[])source;
		}

		/// <summary>
		/// Converti une valeur C# en valeur de base de registre (Byte)
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de la base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si la valeur est null, on retourne null
			if (source == null) {
				return null;
			}

			// Si elle est du mauvais type, on lève une erreur
			if (!source.GetType().Equals(typeof(byte[]))) {
				throw new ArgumentException();
			}

			// Sinon on retourne la valeur
			return (byte[])source;
		}

		/// <summary>
		/// Retourne la valeur vide de la classe
		/// </summary>
		/// <returns>Valeur vide de la classe</returns>
		public object GetEmpty() {
			// A new array on each call, so callers never share one empty value.
			byte[] temp = new byte[0];
			//	on retourne un tableau vide
			return temp;
		}

		/// <summary>
		/// Retourne si la valeur passé en paramètre équivalent à la valeur vide de la classe
		/// </summary>
		/// <param name="value">Valeur à comparer</param>
		/// <returns>Tu true si les 2 sont les mêmes, sinon false; </returns>
		public bool EmptyEquals(object value) {
			// Length is checked rather than Equals, because two separate arrays compare by
			// reference. value must not be null.
			if (value.GetType().Equals(typeof(byte[])) && ((byte[])value).Length < 1) {
				return true;
			}
			return false;
		}
		#endregion

	}
}
