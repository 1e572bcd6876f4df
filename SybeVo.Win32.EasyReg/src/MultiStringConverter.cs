using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Convertisseur des valeurs C# de type string[] en valeurs de base de registre de type MULTI_SZ
	/// Travail en Singleton
	/// </summary>
	public class MultiStringConverter	:	IValueConvertable {


		private static MultiStringConverter instance;

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private MultiStringConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de MultiStringConverter
		/// </summary>
		/// <returns>Instance de MultiStringConverter</returns>
		public static MultiStringConverter GetInstance() {
			// Si l'instance n'existe pas, on la crée
			if (instance == null) {
				instance = new MultiStringConverter();
			}

			// On retourne l'instance
			return instance;
		}
		#endregion


		#region IValueConvertable

		/// <summary>
		/// Converti une valeur de la base de registre (MULTI_SZ) en une valeur C#
		/// </summary>
		/// <param name="source">Valeur de la base de registre</param>
		/// <returns>Valeur C#</returns>
		public object ConvertToValue(object source) {
			// Si la valeur est null, on retourne la valeur vide de la classe
			if (source == null) {
				return GetEmpty();
			}

			// Si le type C# n'est pas le bon, on lève une erreur (ne devrait pas arriver)
			if (!source.GetType().Equals(typeof(string[]))) {
				// Only an exact string[] passes. Otherwise the caller's array is edited in place
				// and that same instance is returned, so the \n removal shows through every
				// reference to it. Only \n is removed; \r stays. Every element must be non-null.
				throw new ArgumentException();
			}

			// Si c'est le bon, on retire les \n de la string C#
			for (int i = 0; i < ((string[])source).Length; i++) {
				((string[])source)[i] = ((string[])source)[i].Replace("\n", "");
			}

			// On retourne la valeur
			return (string[])source;
		}

		/// <summary>
		/// Converti une valeur C# en une valeur de la base de registre (MULTI_SZ)
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de la base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si la valeur est null, on retourne null
			if (source == null) {
				return null;
			}

			// Si le type ne correspond pas, on lève une exception
			if (!source.GetType().Equals(typeof(string[]))) {
				// Same rule on write: the caller's array loses its \n characters in place.
				throw new ArgumentException();
			}

			// Si c'est le bon type, on retire les \n de la string C#
			for (int i = 0; i < ((string[])source).Length; i++) {
				((string[])source)[i] = ((string[])source)[i].Replace("\n", "");
			}

			// On retourne la valeur
			return (string[])source;
		}

		/// <summary>
		/// Retourne la valeur vide de la classe
		/// </summary>
		/// <returns>Valeur vide de la classe</returns>
		public object GetEmpty() {
			// A new zero-length array on each call, so a caller may keep or fill it.
			string[] temp = new string[0];
			// On retourne un tableau vide
			return temp;
		}

		/// <summary>
		/// Retourne si la valeur passé en paramètre équivalent à la valeur vide de la classe
		/// </summary>
		/// <param name="value">Valeur à comparer</param>
		/// <returns>Tu true si les 2 sont les mêmes, sinon false; </returns>
		public bool EmptyEquals(object value) {
			// Length is checked rather than Equals, because two separate empty arrays never
			// compare equal. value must not be null.
			if (value.GetType().Equals(typeof(string[])) && ((string[])value).Length < 1) {
				return true;
			}
			return false;
		}
		#endregion

	}
}
