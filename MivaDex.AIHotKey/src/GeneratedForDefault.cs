/*
 * Fills one shared static list with the program's built-in default texts, in a fixed order, so
 * that each text is found by its position and not by a key. Most entries are single strings, but
 * some are string arrays whose elements are separate lines of a longer message, so a reader must
 * cast each item to the type stored at that position. Init must run before the list is read. The
 * entries cover error messages, list column headings, window actions, the registration wizard,
 * tray menu items, closing prompts and the wizards for adding and changing hot keys.
 */
using System.Collections;

namespace MivaDex.AIHotKey
{
	/// <summary>
	/// Summary description for GeneratedForDefault.
	/// </summary>
	abstract class GeneratedForDefault
	{
		/// <summary>
		/// Public and static, so every reader shares this one instance; an ArrayList holds objects,
		/// which lets string and string[] entries sit side by side. Until Init runs it is empty,
		/// and reading any index throws ArgumentOutOfRangeException.
		/// </summary>
		public static ArrayList List = new ArrayList();

		/// <summary>
		/// Rebuilds the whole list, giving 100 entries at indexes 0 to 99, in the order they are
		/// added below.
		/// </summary>
		public static void Init()
		{
			// Clearing first makes Init repeatable: without it, a second call would append another
			// 100 entries after the first set and double Count.
			List.Clear();
// Index 0 holds a placeholder. Indexes 1 to 3 are error messages for when the default settings
// file can't be created, the settings file can't be loaded, or the localisation file can't be
// loaded and the default localisation is used instead.
List.Add (@"Зарезервировано");
List.Add (@"Невозможно создать дефолтный файл настроек. Попробуйте переустановить программу, а так же проверте свободное место на системном диске.");
List.Add (@"Невозможно загрузить файл настроек. Попробуйте перезапустить приложение. Если ошибка будет повторяться, попробуйте переустановить приложение.");
List.Add (@"Невозможно загрузить файл локализации. Будет использоваться локалиация по умолчанию");
// Indexes 4 to 9 are the column headings of the hot key list, and index 10 is the text for an
// unknown field.
List.Add (@"Display Name");
List.Add (@"Description");
List.Add (@"Hot Key");
List.Add (@"Launch Path");
List.Add (@"Time Created");
List.Add (@"Window State");
List.Add (@"Undefined Field");
// Indexes 11 to 13 name the three window actions; their longer descriptions sit at indexes 97 to
// 99 in a different order (maximize, minimize, restore).
List.Add (@"Minimize Active Window");
List.Add (@"Maximize Active Window");
List.Add (@"Restore Active Window");
// Index 14 is the first string array entry; each element is one line of the message.
List.Add (new string[] {"Line number 1","Line number 2"});
// Indexes 15 to 25 belong to the registration wizard; an empty element inside an array is a line
// with no text between paragraphs.
List.Add (@"The registration key are incorrect! Please check up correctness of filling of registation key field.");
List.Add (@"Register your copy of AIHotKey");
List.Add (@"Wizard of registration AIHotKey.");
List.Add (@"This wizard should help to you to enter a registration key to your copy of AIHotKey.");
List.Add (new string[] {"If you want to continue use of this product without any limitations in time of its work, you should be registered.","","To register go to the AIHotKey site and buy AIHotKey:"});
List.Add (new string[] {"If you were arleady registered and have recieved registration key via e-mail to the AIHotKey, please press here button 'Next' to continue registration."});
List.Add (@"Enter Your registration key.");
// Index 22 is the literal word, not an empty string.
List.Add (@"empty");
List.Add (new string[] {"Enter your registration key which you have received via e-mail after purchasing AIHotKey:"});
List.Add (@"Thank You for purchase Contoso HotKey.");
List.Add (new string[] {"Thank You for purchase AIHotKey.","Press button 'Finish' to begin work with AIHotKey.","","You can find an updates and news about AIHotKey product at AIHotKey web site:"});
// Indexes 26 to 31 are the Add, Change and Delete captions, each directly followed by its longer
// description.
List.Add (@"Add");
List.Add (@"Add new Hot Key Combination and associate it with some action.");
List.Add (@"Change");
List.Add (@"Change Hot Key Combination and associated with it action.");
List.Add (@"Delete");
List.Add (@"Delete Hot Key Combination from list.");
// Index 32 is the tray prompt, index 33 the unregistered reminder, and indexes 34 to 40 the menu
// item captions.
List.Add (@"Click to open AIHotKey Main Dialog");
List.Add (@"Напоминание: This program is Unregistered.");
List.Add (@"Main Dialog...");
List.Add (@"Help");
List.Add (@"Register...");
List.Add (@"Exit");
List.Add (@"Help Topics");
List.Add (@"AIHotKey Web Site");
List.Add (@"About...");
// Indexes 41 to 47 make up the exit-or-minimize prompt: question, checkbox text, warning and three
// button captions.
List.Add (@"What do you want to do?");
List.Add (@"Never to show this dialogue window");
List.Add (@"It is impossible to cancel. You can cancel, if you will remove checkbox.");
List.Add (@"Exit from application or minimize application?");
List.Add (@"Cancel");
List.Add (@"Close Application");
List.Add (@"Minimize Application");
// Indexes 48 to 51 make up the background-work notice; index 50 repeats the text at index 42 but
// is a separate entry, so editing one leaves the other dialog unchanged.
List.Add (@"The information about place of the program.");
List.Add (@"When AIHotKey it is minimized, it continues to work in background and waits for your commands with keyboard keys (hot keys). If you want to change an adjustments of AIHotKey, you can make it in Main Dialog which can be opened having pressed on icon AIHotKey in System Tray.");
List.Add (@"Never to show this dialogue window");
List.Add (@"OK");
// Indexes 52 to 54 are the wizard page counters.
List.Add (@"(Page 1/3)");
List.Add (@"(Page 2/3)");
List.Add (@"(Page 3/3)");
// Indexes 55 to 75 are the adding wizard's texts, page by page.
List.Add (@"Adding Hot Key");
List.Add (@"Wizard of adding new Hot Key Combination");
List.Add (@"This wizard will help you to add new Hot Key combination and to set an action to pressed Hot Key.");
List.Add (new string[] {"This Wizard will lead you through all steps of adding of a new Hot Key.","",""});
List.Add (@"At this page you select new HotKey combination.");
List.Add (@"Your keys has accepted. If you want to change Hot Key, you can press button 'Change Hot Key Combination', if you want to continue, press button 'Next'.");
List.Add (new string[] {"Your Hot Key combination has accepted."});
List.Add (new string[] {"Press your keys and wait for a little."});
List.Add (@"Set an action to your Hot Key combination.");
List.Add (new string[] {"Select type of action to your Hot Key Combination. Then press the button to the right of the item chosen by you. This is to set appropriate executable path to application, folder or document. Then press button 'Next'."});
List.Add (new string[] {"Note: If You want to add of some system actions (like minimize window, change sound volume, etc.) you need to close this wizard and select 'System Hot Keys' Tab. All adjustments with system Hot Keys are made there."});
List.Add (@"Select Window state.");
List.Add (new string[] {"Select window state:"});
List.Add (new string[] {"Note: Be carefully with Invisible Window mode, because you will not see launched program. If launched program is not configured to close after work, this will decrease system memory, and other resources.","Invisible mode needed, if you want, for example, to provide latent launch of small sound file. Or, for example, to run and Archive program to Backup some files in background mode."});
List.Add (@"Enter description to your Hot Key combination");
List.Add (new string[] {"Enter the description below. This description will be displayed in main list of Your Hot Keys combinations and will help you to find Hot Key combination when it will be necessary.","Time stamp is automatically created data row, so you can't change it."});
List.Add (@"Description to Hot Key combination (not necessarily):");
List.Add (@"Automatically created time and date stamp at the moment of creation Hot Key combination:");
List.Add (@"Check up correctness.");
List.Add (new string[] {"Press Finish to create Hot Key with following parameters:"});
List.Add (new string[] {"If you want to change any parameters of new Hot Key combination, you are able to do it right now (press some times button Back to get on the necessary tab for change of parameters), or you can make it later from Main Dialog of AIHotKey."});
// Indexes 76 to 96 follow the adding wizard's order exactly, so the entry at index n here matches
// the one at n minus 21; for example, index 80 matches index 59.
List.Add (@"Changing Hot Key");
List.Add (@"Wizard of changing Hot Key Combination");
List.Add (@"This wizard will help you to change Hot Key combination and to change the action associated with pressed Hot Key.");
List.Add (new string[] {"This Wizard will lead you through all steps of changing of the Hot Key.","",""});
List.Add (@"At this page you can change HotKey combination.");
List.Add (@"If you want to change Hot Key, you can press button 'Change Hot Key Combination', if you want to continue, press button 'Next'.");
List.Add (new string[] {"You can change the Hot Key combination."});
List.Add (new string[] {"Press your keys and wait for a little."});
List.Add (@"Change the action to your Hot Key combination.");
List.Add (new string[] {"Change the type of the action to your Hot Key Combination. Then press the button to the right of the item chosen by you. This is to set appropriate executable path to application, folder or document. Then press button 'Next'."});
List.Add (new string[] {"Note: If You want to add of some system actions (like minimize window, change sound volume, etc.) you need to close this wizard and select 'System Hot Keys' Tab. All adjustments with system Hot Keys are made there."});
List.Add (@"Change the Window state.");
List.Add (new string[] {"Change the window state:"});
List.Add (new string[] {"Note: Be carefully with Invisible Window mode, because you will not see launched program. If launched program is not configured to close after work, this will decrease system memory, and other resources.","Invisible mode needed, if you want, for example, to provide latent launch of small sound file. Or, for example, to run and Archive program to Backup some files in background mode."});
List.Add (@"Change the description to your Hot Key combination");
List.Add (new string[] {"Chagne the description below. This description will be displayed in main list of Your Hot Keys combinations and will help you to find Hot Key combination when it will be necessary.","Time stamp is automatically created data row, so you can't change it."});
List.Add (@"Description to Hot Key combination (not necessarily):");
List.Add (@"Automatically created time and date stamp at the moment of creation Hot Key combination:");
List.Add (@"Check up correctness.");
List.Add (new string[] {"Press Finish to apply Hot Key with following parameters:"});
List.Add (new string[] {"If you want to change any parameters of the Hot Key combination, you are able to do it right now (press some times button Back to get on the necessary tab for change of parameters), or you can make it later from Main Dialog of AIHotKey."});
// Indexes 97 to 99 describe the system window actions.
List.Add (@"Maximizes active window");
List.Add (@"Minimizes active window");
List.Add (@"Restores active window");


		}
	}
}
