namespace MelneZa.Universal.Classes{
	using er = System.UInt16;
		
	public class tse{
		/// <summary>
		/// Merges a step's code into an accumulated result. Any non-OK funcresult overwrites
		/// result, so the last error wins. An OK funcresult never clears an earlier error.
		/// </summary>
		public static void res(ref er result, er funcresult){
			if(funcresult != OK){
				result = funcresult;
			}

			// er is unsigned, so result <= 0 only holds when result is 0.
			if(funcresult == OK  &&  result <= 0){
				result = OK;
			}
		}

		/// <summary>
		/// Codes are ushort values. 0 means success, and every other value is an error.
		/// </summary>
		public const er OK										= 0;
		public const er TSE_FILE_ARLEADY_EXISTS					= 1;		//	Файл уже существует. Создать его нельзя.
		public const er TSE_FILE_ACCESS_DENIED					= 2;		//	В доступе к файлу отказано.
		public const er TSE_MODULE_OF_DIVISION_IS_NOT_0			= 3;		//	Модуль деления при создании короткого файла не равен нулю.
		public const er TSE_PARAM_INIT_ERROR					= 4;		//	Ошибка инициализации параметров. Возможно указано неверное значение в поле.
		public const er TSE_CANNOT_TO_DELETE_FILE				= 5;		//	Файл нельзя удалить. Недостаточно прав доступа или файл не существует.
		public const er TSE_FILE_ARLEADY_CLOSED					= 6;		//	Файл уже закрыт.
		public const er TSE_INVALID_PARAMETERS					= 7;		//	Параметры для каких-нибудь действий указаны неверно.
		public const er TSE_INVALID_VERSION						= 8;		//	Не| неправильная версия формата(в основном при регистрации)
		public const er TSE_FILE_IS_NOT_EXISTS					= 9;		//	Файл не существует
		public const er AN_ERROR								= 10;		//	Общая ошибка.
		public const er TSE_FILE_SIZE_REACHED					= 11;		//	Размер файла достиг 2 гигабайт.
		public const er TSE_FILE_ARLEADY_OPENED					= 12;		//	File with same path has ben arleady opened in other application or classs!
		public const er CFE_EMPTY_CLUSTER_NOT_FOUND				= 13;		//	File is full.
		public const er TSE_NOT_ENOUGH_FREE_DISK_SPACE			= 14;		//	There is no enough free space on disk for writing date of file.
		public const er CFE_CLUSTER_ADDRESS_IS_OUT_OF_RANGE		= 15;

		public const er BZE_CLUSTERED_FILES_COUNT_IS_REACHED	= 15;		//	Count of open files is reached. 

		
		/// <summary>
		/// Returned if a thread is already started
		/// </summary>
		public const er THREAD_ARLEADY_STARTED = 16;

		/// <summary>
		/// Returns if object is not found in dll result!
		/// </summary>
		public const er NOT_FOUNDED = 17; //	Returns if object is not found in dll result!

		/// <summary>
		/// Returns if file has an invalid structure
		/// </summary>
		public const er HAS_INVALID_STRUCTURE = 18; //	Returns if can`t read file header for its structure wrong.

		/// <summary>
		/// Returns if index out of range.
		/// </summary>
		public const er INVALID_INDEX = 19;


		public const er ARLEADY_EXISTS			= 20;				//	Already exists
		public const er ARLEADY_DELETED			= 21;				//	Already deleted
		public const er ARLEADY_CLOSED			= 22;				//	Generally means that file, or stream is arleady closed.
		public const er NOT_EXISTS				= 23;				//	Некоторые даные не существуют. Чаще всего обозначает, что файл не найден!
	}
}
