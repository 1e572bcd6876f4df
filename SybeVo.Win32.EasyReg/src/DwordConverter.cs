using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Convertisseur des valeurs dwords (4 octets)
	/// Travail en Singleton
	/// </summary>
	public class DwordConverter	:	IValueConvertable {


		private static DwordConverter instance;

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private DwordConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de DwordConverter
		/// </summary>
		/// <returns>Instance de DwordConverter</returns>
		public static DwordConverter GetInstance() {
			// Si l'instance n'existe pas, on la crée
			if (instance == null) {
				instance = new DwordConverter();
			}

			// On retourne l'instance
			return instance;
		}
		#endregion


		#region IValueConvertable

		/// <summary>
		/// Converti une valeur de base de registre (int, short) en une valeur C# (en int)
		/// </summary>
		/// <param name="source">Valeur de base de registre</param>
		/// <returns>Valeur C#</returns>
		public object ConvertToValue(object source) {
			// Si la valeur est null, on retourne la valeur vide de la classe
			if (source == null) {
				return GetEmpty();
			}

			// Si elle est du mauvais type, on lève une exception
			if (!source.GetType().Equals(typeof(short)) && !source.GetType().Equals(typeof(int))) {
				// Only a boxed short or int passes; long, uint, byte and the like throw. A short
				// widens with its sign, so (short)-1 gives -1.
				throw new ArgumentException();
			}

			// sinon on retourne la valeur C#
			return Convert.ToInt32(source);
		}

		/// <summary>
		/// Converti une valeur de C# en une valeur de base de registre (int, short -> int)
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si la valeur est null, on retourne null
			if (source == null) {
				return null;
			}

			// Si le type ne correspond pas, on lève une exception
			if (!source.GetType().Equals(typeof(short)) && !source.GetType().Equals(typeof(int))) {
				// Same rule on write, and the result is always an int.
				throw new ArgumentException();
			}

			// On retourne la valeur C#
			return Convert.ToInt32(source);
		}

		/// <summary>
		/// Retourne la valeur vide de la classe
		/// </summary>
		/// <returns>Valeur vide de la classe</returns>
		public object GetEmpty() {
			return 0;
		}

		/// <summary>
		/// Retourne si la valeur passé en paramètre équivalent à la valeur vide de la classe
		/// </summary>
		/// <param name="value">Valeur à comparer</param>
		/// <returns>Tu true si les 2 sont les mêmes, sinon false; </returns>
		public bool EmptyEquals(object value) {
			// value must not be null. A boxed short 0 is not Equal to the boxed int 0, so only an
			// int 0 counts as empty.
			return value.Equals(GetEmpty());
		}
		#endregion

	}
}
