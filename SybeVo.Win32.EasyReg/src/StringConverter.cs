using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Convertisseur des valeurs de type string
	/// Travail en Singleton
	/// </summary>
	public class StringConverter	:	IValueConvertable{


		private static StringConverter instance;

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private StringConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de StringConverter
		/// </summary>
		/// <returns>Instance de StringConverter</returns>
		public static StringConverter GetInstance() {
			// Si l'instance n'existe pas, on la crée
			if (instance == null) {
				instance = new StringConverter();
			}

			// On retourne l'instance
			return instance;
		}
		#endregion


		#region IValueConvertable

		/// <summary>
		/// Converti une valeur de la base de registre en une valeur C#
		/// </summary>
		/// <param name="source">Valeur de la base de registre</param>
		/// <returns>Valeur C#</returns>
		public object ConvertToValue(object source) {
			// Si c'est null, on retourne la valeur d'init de la classe
			if (source == null) {
				return GetEmpty();
			}

			// Si le type n'est pas le bon, on lève une erreur (ne devrait pas se produire)
			if (!source.GetType().Equals(typeof(string))) {
				// Exact type match: only string passes, and any other type throws even if it has a
				// text form.
				throw new ArgumentException();
			}

			// On retire les \n et \r de la chaine
			source = ((string)source).Replace("\n", "");
			source = ((string)source).Replace("\r", "");

			// On retourne la chaine
			return (string)source;
		}

		/// <summary>
		/// Converti une valeur C# en une valeur de la base de registre 
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de la base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si elle est null, on retourne null
			if (source == null) {
				// Null on write is handed back as null. The empty value for this class is
				// string.Empty, not null.
				return null;
			}

			// Si le type ne correspond pas, on lève une erreur
			if (!source.GetType().Equals(typeof(string))) {
				throw new ArgumentException();
			}

			// On retire les \n et \r de la chaine
			source = ((string)source).Replace("\n", "");
			source = ((string)source).Replace("\r", "");

			// On retourne la chaine
			return (string)source;
		}

		/// <summary>
		/// Retourne la valeur vide de la classe
		/// </summary>
		/// <returns>Valeur vide de la classe</returns>
		public object GetEmpty() {
			return string.Empty;
		}

		/// <summary>
		/// Retourne si la valeur passé en paramètre équivalent à la valeur vide de la classe
		/// </summary>
		/// <param name="value">Valeur à comparer</param>
		/// <returns>Tu true si les 2 sont les mêmes, sinon false; </returns>
		public bool EmptyEquals(object value) {
			// value must not be null. This is true only for a zero-length string.
			return value.Equals(GetEmpty());
		}
		#endregion

	}
}
