using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Convertisseur des valeurs des booléens avec valeur négatives
	/// Travail en Singleton
	/// </summary>
	public class NegativeBoolConverter	:	IValueConvertable {


		private static NegativeBoolConverter instance;

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private NegativeBoolConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de NegativeBoolConverter
		/// </summary>
		/// <returns>Instance de NegativeBoolConverter</returns>
		public static NegativeBoolConverter GetInstance() {
			// Si elle n'existe pas, on la crée
			if (instance == null) {
				instance = new NegativeBoolConverter();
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
				// A missing value reads as false, like a stored 1, while a stored 0 reads as true.
				return GetEmpty();
			}

			// Si le type n'est pas le bon, on envoie une exception
			if (!source.GetType().Equals(typeof(short)) && !source.GetType().Equals(typeof(int))) {
				throw new ArgumentException();
			}

			// Si la valeur est < 1, on retourne true
			if (Convert.ToInt32(source) < 1) {
				// Inverted reading: 0 and every negative value give true, and 1 or more gives
				// false: 0 -> true, -3 -> true, 2 -> false.
				return true;
			}

			// Sinon on retourne false
			return false;
		}

		/// <summary>
		/// Converti une valeur de C# (bool) en une valeur de base de registre (int)
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si la valeur est null, on retourne null
			if (source == null) {
				return null;
			}

			// Si le type n'est pas le bon, on lève une erreur
			if (!source.GetType().Equals(typeof(bool))) {
				throw new ArgumentException();
			}

			// Sinon on inverse la valeur du bool
			if ((bool)source) {
				// Inverted writing: true is stored as 0 and false as 1, so a written value reads
				// back unchanged.
				source = false;
			} else {
				source = true;
			}

			// Et on retourne la conversion en Int32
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
			// value must not be null.
			return value.Equals(GetEmpty());
		}
		#endregion

	}
}
