using System;

namespace SybeVo.Win32.EasyReg {
	/// <summary>
	/// Pass-through converter. Values cross in both directions unchanged and with no type check, so
	/// any registry value kind is accepted.
	/// </summary>
	public class ObjectConverter	:	IValueConvertable {


		private static ObjectConverter instance;

		private static readonly object empty = new object();

		/// <summary>
		/// Constructeur privé
		/// </summary>
		private ObjectConverter() {
		}


		#region Singleton
		/// <summary>
		/// Retourne l'instance de ObjectConverter
		/// </summary>
		/// <returns>Instance de ObjectConverter</returns>
		public static ObjectConverter GetInstance() {
			// Si l'instance n'existe pas, on la crée
			if (instance == null) {
				instance = new ObjectConverter();
			}

			// On retourne l'instance
			return instance;
		}
		#endregion


		#region IValueConvertable

		/// <summary>
		/// Converti une valeur de la base de registre en une valeur C# (sans transformation)
		/// </summary>
		/// <param name="source">Valeur de la base de registre</param>
		/// <returns>Valeur C#</returns>
		public object ConvertToValue(object source) {
			// Si la valeur est null, on retourne la valeur vide associée à la classe
			if (source == null) {
				// A missing value reads as the shared empty object, not as null.
				return GetEmpty();
			}

			return source;
		}

		/// <summary>
		/// Converti une valeur C# en une valeur de la base de registre (sans transformation)
		/// </summary>
		/// <param name="source">Valeur C#</param>
		/// <returns>Valeur de la base de registre</returns>
		public object ConvertToRegValue(object source) {
			// Si c'est null, on retourne null
			if (source == null) {
				return null;
			}

			return source;
		}

		/// <summary>
		/// Retourne la valeur vide de la classe
		/// </summary>
		/// <returns>Valeur vide de la classe</returns>
		public object GetEmpty() {
			// Always the same instance, so EmptyEquals recognises it.
			return empty;
		}

		/// <summary>
		/// Retourne si la valeur passé en paramètre équivalent à la valeur vide de la classe
		/// </summary>
		/// <param name="value">Valeur à comparer</param>
		/// <returns>Tu true si les 2 sont les mêmes, sinon false; </returns>
		public bool EmptyEquals(object value) {
			// value must not be null, or the Equals call throws.
			return value.Equals(GetEmpty());
		}
		#endregion

	}
}
