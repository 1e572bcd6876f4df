namespace SybeVo.Win32.EasyReg
{
	/// <summary>
	/// 레지스트리 밸류 종류를 지정하기 위한 열거형 입니다.
	/// </summary>
	public enum RegValueType
	{
		/// <summary>
		/// 알 수 없는 타입입니다.
		/// </summary>
		Unknown,
		/// <summary>
		/// Windows 레지스트리에 유니코드 문자열을 저장하는 타입입니다.
		/// </summary>
		String,
		/// <summary>
		/// Windows 레지스트리에 32비트 형식의 정수를 저장하는 타입입니다.
		/// </summary>
		DWord,
		/// <summary>
		/// Windows 레지스트리에 배열로 구성된 문자열을 저장하는 타입입니다.
		/// </summary>
		Multi_SZ,
		/// <summary>
		/// 구형 CE와 호환되는 Multi_SZ 타입입니다.
		/// </summary>
		Multi_SZ_Old,
		/// <summary>
		/// Windows 레지스트리에 유니코드 문자열을 저장하는 타입입니다. 런타임시 확장됨
		/// </summary>
		Expand_SZ,
		/// <summary>
		/// Windows 레지스트리에 Byte로 구성된 배열을 저장하는 타입입니다.
		/// </summary>
		Binary
	}

	/// <summary>
	/// Microsoft.Win32.RegistryValueKind 와 같은 역할을합니다.
	/// </summary>
	public enum RegistryValueKind
	{
		/// <summary>
		/// 알 수 없는 타입입니다.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Windows 레지스트리에 유니코드 문자열을 저장하는 타입입니다.
		/// </summary>
		String = 1,
		/// <summary>
		/// Windows 레지스트리에 유니코드 문자열을 저장하는 타입입니다. 런타임시 확장됨
		/// </summary>
		ExpandString = 2,
		/// <summary>
		/// Windows 레지스트리에 Byte로 구성된 배열을 저장하는 타입입니다.
		/// </summary>
		Binary = 3,
		/// <summary>
		/// Windows 레지스트리에 32비트 형식의 정수를 저장하는 타입입니다.
		/// </summary>
		DWord = 4,
		/// <summary>
		/// Windows 레지스트리에 배열로 구성된 문자열을 저장하는 타입입니다.
		/// </summary>
		MultiString = 7
	}
}
