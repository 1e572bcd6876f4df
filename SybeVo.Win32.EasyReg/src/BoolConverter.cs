using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Convertisseur des valeurs des booléens
	/// Travail en Singleton
	/// </summary>
	public class BoolConverter	:	IValueConvertable {


		private static BoolConverter instance;

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private BoolConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de BoolConverter
		/// </summary>
		/// <returns>Instance de BoolConverter</returns>
		public static BoolConverter GetInstance() {
			// Si l'instance n'existe pas, on la crée
			if (instance == null) {
				instance = new BoolConverter();
			}

			// On retourne l'instance
			return instance;
		}
		#endregion


		#region IValueConvertable

		/// <summary>
		/// Converti une valeur de base de registre (int, short) en une valeur C# (en bool)
		/// </summary>
		/// <param name="source">Valeur de base de registre</param>
		/// <returns>Valeur C#</returns>
		public object ConvertToValue(object source) {
			// Si la valeur est null, on retourne la valeur vide (false)
			if (source == null) {
				return GetEmpty();
			}

			// Si elle est de type incorrect, on lève une erreur
			if (!source.GetType().Equals(typeof(short)) && !source.GetType().Equals(typeof(int))) {
				// Reads take a short or int, but writes below require a bool, so the two
				// directions use different types.
				throw new ArgumentException();
			}

			// Si elle est < 0, on retourne false
			if (Convert.ToInt32(source) < 0) {
				// Negative values read as false. ToBoolean then gives false for 0 and true for any
				// positive value: -1 -> false, 0 -> false, 5 -> true.
				return false;
			}

			// Sinon on retourne la valeur
			return Convert.ToBoolean(Convert.ToInt32(source));
		}

		/// <summary>
		/// Converti une valeur de C# (bool) en une valeur de base de registre (int)
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si elle est null, on retourne null
			if (source == null) {
				return null;
			}

			// Si le type n'est pas le même, on lève une erreur (ne devrait pas se produire)
			if (!source.GetType().Equals(typeof(bool))) {
				// Only a boxed bool passes. It is stored as 1 for true and 0 for false.
				throw new ArgumentException();
			}

			// On retourne sa conversion en Int32
			return Convert.ToInt32((bool)source);
		}

		/// <summary>
		/// Retourne la valeur vide de la classe
		/// </summary>
		/// <returns>Valeur vide de la classe</returns>
		public object GetEmpty() {
			return false;
		}

		/// <summary>
		/// Retourne si la valeur passé en paramètre équivalent à la valeur vide de la classe
		/// </summary>
		/// <param name="value">Valeur à comparer</param>
		/// <returns>Tu true si les 2 sont les mêmes, sinon false; </returns>
		public bool EmptyEquals(object value) {
			// value must not be null. A boxed int 0 is not Equal to false.
			return value.Equals(GetEmpty());
		}
		#endregion

	}
}
