/*
 * Builds the preferences window over the stored JTAPI settings. The constructor loads
 * JTAPIProperties into djy and the locale into dkg, fills one panel per settings group with the
 * stored values, and only then attaches the Frame* listeners, which call back into the internal
 * methods at the end of the class. Every caption is registered in captions with its locale key and
 * stays blank until relabel writes its text, so a language change only needs relabel again. The
 * listeners share frame state: the ten address fields mirrored into dkl, the trace and debug check
 * boxes indexed like their names, and the security fields looked up by user and instance ID.
 */
using System.Collections.Generic;
using com.calranex.jtapi;
using javax.swing;

namespace com.calranex.services.jtprefs
{
	/// <summary>
	/// The window's fields, layout and wiring: one tab for each group of jtapi.ini settings (CTI Managers,
	/// trace levels, log destination, advanced, alarm service, language, security), filled from the jtapi.ini
	/// of the working directory, and the actions the Frame* listeners reach.
	/// </summary>
	public partial class jtprefsFrame
	{
		/// <summary>
		/// Count of non-empty addresses, never above 10; set from the stored services and recounted
		/// by addressEdited.
		/// </summary>
		private int serverCount;
		private JTextField serverInput;
		/// <summary>
		/// Ten address strings, non-empty ones packed at the front and the rest empty strings.
		/// </summary>
		private string[] dkl;
		/// <summary>
		/// The ten address text fields; addressFields lists them in slot order, which puts dlb
		/// last.
		/// </summary>
		private JTextField dla, dlb, dlc, dld, dle, dlf, dlg, dlh, dli, dlj;
		/// <summary>
		/// Trace level names from djy; dkk holds their check boxes and dke their labels at the same
		/// index.
		/// </summary>
		private string[] dkm;
		private JCheckBox[] dkk;
		/// <summary>
		/// Debugging option names; dki holds their check boxes and dkf their labels at the same
		/// index.
		/// </summary>
		private string[] dkn;
		private JCheckBox[] dki;
		private bool[] dkq, dkr;
		private string[] dke, dkf;
		/// <summary>
		/// Index in dkk of the box whose label equals the locale's DEBUG text; that box gates every
		/// box in dki.
		/// </summary>
		private int dka;
		/// <summary>
		/// Index of the language selected when the window was built; languageChosen restores it
		/// when a chosen language is not taken.
		/// </summary>
		private int languageIndex;
		private java.awt.GridBagConstraints dkj, dkh;
		private JPanel dmf, dmg;
		private JComboBox languageList;
		private JComboBox securityLevelList;
		private JCheckBox dlq, dlo, dlp, dln;
		private JCheckBox dlk, dll, dlm;
		private JCheckBox securityTraceBox;
		private JCheckBox securityEnabledBox, fipsBox;
		private JTextField traceFileSizeField, numTraceFilesField;
		private JTextField tracePathField, traceDirectoryField, fileNameBaseField, fileNameExtensionField;
		private JTextField syslogCollectorField, syslogPortField;
		private JTextField postConditionTimeoutField;
		private JTextField progressCausesField;
		private JTextField languageTftpServerField;
		private JTextField wakeupIntervalField, queueThresholdField;
		private JTextField ctiRequestTimeoutField, providerOpenTimeoutField, providerRetryIntervalField;
		private JTextField heartbeatIntervalField, routeSelectTimeoutField;
		private JTextField alarmPortField, alarmHostField;
		private JTextField userField, instanceIdField;
		private JTextField authorizationCodeField, capfServerField, capfPortField, certificatePathField, securityTftpServerField, passphraseField, securityTftpPortField;
		/// <summary>
		/// Full path of the settings file, computed once in the constructor.
		/// </summary>
		private string djz;
		/// <summary>
		/// Settings loaded at construction; every field's starting value is read from it.
		/// </summary>
		private JTAPIProperties djy;
		private JTPrefsLocale dkg;

		/// <summary>
		/// Internal so the listener classes can reach the buttons.
		/// </summary>
		internal JButton addButton, saveButton, cancelButton, localeButton, certificateButton, deleteInstanceButton;
		private JTabbedPane tabs;
		/// <summary>
		/// Locale key of each tab title, in the same order the tabs are added, so relabel can
		/// address them by index.
		/// </summary>
		private string[] tabKeys;
		/// <summary>Each captioned component (a JLabel or AbstractButton) and its locale key.</summary>
		private readonly List<KeyValuePair<JComponent, string>> captions = new List<KeyValuePair<JComponent, string>>();

		/// <summary>Opens the window on the jtapi.ini of the working directory.</summary>
		public static void main(string[] args)
		{
			jtprefsFrame frame = new jtprefsFrame();
			frame.setDefaultCloseOperation(JFrame.EXIT_ON_CLOSE);
			frame.setVisible(true);
		}

		/// <summary>
		/// Passes an empty title; relabel sets the real one once all captions exist.
		/// </summary>
		public jtprefsFrame() : base("")
		{
			djy = new JTAPIProperties();
			djy.load();
			// The save adds "/" in front on Linux, so djz is the full path without its leading "/".
			string path = System.IO.Path.GetFullPath(JTAPIProperties.FILE_NAME);
			djz = path.StartsWith("/") ? path.Substring(1) : path;
			// The locale folder sits beside the settings file, so a path of C:\app\jtapi.ini gives
			// C:\app\locale.
			dkg = new JTPrefsLocale(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), "locale"));
			// Must run before the trace loop below, which reads dke and dkf.
			loadLabels();

			JPanel cti = new JPanel();
			serverInput = new JTextField("", 24);
			addButton = button("KEY_ADD");
			row(cti, 0, "KEY_CTI_MANAGER", serverInput, addButton);
			caption(cti, 0, 1, new JLabel(""), "KEY_CTI_MANAGER_LIST");
			// Rows: 0 holds the input and add button, 1 the list caption, 2 to 11 the ten slots.
			dkl = new string[10];
			string[] services = djy.getServices();
			JTextField[] slots = new JTextField[10];
			// Slot i takes the i-th stored service, or stays empty and disabled; services past the
			// tenth are dropped.
			for (int i = 0; i < 10; i++)
			{
				dkl[i] = i < services.Length ? services[i] : "";
				slots[i] = new JTextField(dkl[i], 24);
				slots[i].setEnabled(dkl[i].Length > 0);
				cti.add(slots[i], grid(1, 2 + i));
			}
			// With 12 stored services the count is 10, matching the slots actually filled.
			serverCount = global::System.Math.Min(services.Length, 10);
			// This mapping must match addressFields, since addressEdited rebuilds dkl in that
			// order.
			dla = slots[0]; dlc = slots[1]; dld = slots[2]; dle = slots[3]; dlf = slots[4];
			dlg = slots[5]; dlh = slots[6]; dli = slots[7]; dlj = slots[8]; dlb = slots[9];

			JPanel trace = new JPanel();
			dmf = new JPanel();
			dmg = new JPanel();
			dkj = new java.awt.GridBagConstraints();
			dkh = new java.awt.GridBagConstraints();
			dkm = djy.getTraceNames();
			dkn = djy.getDebuggingNames();
			dkq = new bool[dkm.Length];
			dkr = new bool[dkn.Length];
			dkk = new JCheckBox[dkm.Length];
			dki = new JCheckBox[dkn.Length];
			// Each trace box is labelled from dke, so dke and dkm must have the same length and
			// order.
			for (int i = 0; i < dkm.Length; i++)
			{
				dkj.gridy = i;
				dkk[i] = new JCheckBox(dke[i]);
				dkk[i].setSelected(djy.getTraceValue(dkm[i]));
				dkk[i].setBackground(new java.awt.Color(-1));
				dmf.add(dkk[i], dkj);
				// When no label matches, dka keeps 0 and the first trace box is the one that gates
				// the debug options.
				if (java.lang.String.instancehelper_equals(dke[i], (object)dkg.getString("KEY_DEBUG")))
				{
					dka = i;
				}
			}
			for (int j = 0; j < dkn.Length; j++)
			{
				dkh.gridy = j;
				dki[j] = new JCheckBox(dkf[j]);
				dki[j].setSelected(djy.getDebuggingValue(dkn[j]));
				dki[j].setBackground(new java.awt.Color(-1));
				// Reads dkk[dka], so this loop has to run after the trace loop has set dka.
				dki[j].setEnabled(dkk[dka].isSelected());
				dmg.add(dki[j], dkh);
			}
			trace.add(dmf, grid(0, 0));
			trace.add(dmg, grid(1, 0));
			// Created before fillSecurityLevels, which reads its state to enable the level list.
			securityTraceBox = check("KEY_SECURITY_TRACE", djy.getSecurityTraceEnable());
			securityLevelList = new JComboBox();
			trace.add(securityTraceBox, grid(0, 1));
			trace.add(securityLevelList, grid(1, 1));
			fillSecurityLevels();

			JPanel log = new JPanel();
			dlq = check("KEY_USE_CONSOLE", djy.getUseJavaConsoleTrace());
			dlo = check("KEY_USE_FILE", djy.getUseFileTrace());
			dlp = check("KEY_USE_SAME_DIR", djy.getUseSameDir());
			dln = check("KEY_USE_SYSLOG", djy.getUseSyslog());
			// Integer division truncates: a stored 10485760 shows as 10, a stored 1500000 as 1.
			traceFileSizeField = field(djy.getTraceFileSize() / (1024 * 1024));
			numTraceFilesField = field(djy.getNumTraceFiles());
			tracePathField = new JTextField(djy.getTracePath(), 24);
			traceDirectoryField = new JTextField(djy.getTraceDirectory(), 24);
			fileNameBaseField = new JTextField(djy.getFileNameBase(), 24);
			fileNameExtensionField = new JTextField(djy.getFileNameExtension(), 24);
			syslogCollectorField = new JTextField(djy.getSyslogCollector(), 24);
			syslogPortField = field(djy.getSyslogCollectorUDPPort());
			log.add(dlq, grid(0, 0));
			log.add(dlo, grid(0, 1));
			row(log, 2, "KEY_TRACE_FILE_SIZE", traceFileSizeField, null);
			row(log, 3, "KEY_NUM_TRACE_FILES", numTraceFilesField, null);
			row(log, 4, "KEY_TRACE_PATH", tracePathField, null);
			row(log, 5, "KEY_TRACE_DIRECTORY", traceDirectoryField, null);
			log.add(dlp, grid(1, 6));
			row(log, 7, "KEY_FILE_NAME_BASE", fileNameBaseField, null);
			row(log, 8, "KEY_FILE_NAME_EXTENSION", fileNameExtensionField, null);
			log.add(dln, grid(0, 9));
			row(log, 10, "KEY_SYSLOG_COLLECTOR", syslogCollectorField, null);
			row(log, 11, "KEY_SYSLOG_PORT", syslogPortField, null);

			JPanel advanced = new JPanel();
			dlk = check("KEY_PERIODIC_WAKEUP", djy.getPeriodicWakeupEnabled());
			dll = check("KEY_QUEUE_STATS", djy.getQueueStatsEnabled());
			postConditionTimeoutField = field(djy.getJtapiPostConditionTimeout());
			progressCausesField = new JTextField(djy.getUseProgressAsDisconnectedCauses(), 24);
			wakeupIntervalField = field(djy.getPeriodicWakeupInterval());
			queueThresholdField = field(djy.getQueueSizeThreshold());
			ctiRequestTimeoutField = field(djy.getCtiRequestTimeout());
			providerOpenTimeoutField = field(djy.getProviderOpenRequestTimeout());
			providerRetryIntervalField = field(djy.getProviderRetryInterval());
			heartbeatIntervalField = field(djy.getDesiredServerHeartbeatInterval());
			routeSelectTimeoutField = field(djy.getRouteSelectTimeout());
			row(advanced, 0, "KEY_POST_CONDITION_TIMEOUT", postConditionTimeoutField, null);
			row(advanced, 1, "KEY_PROGRESS_CAUSES", progressCausesField, null);
			advanced.add(dlk, grid(0, 2));
			row(advanced, 3, "KEY_WAKEUP_INTERVAL", wakeupIntervalField, null);
			advanced.add(dll, grid(0, 4));
			row(advanced, 5, "KEY_QUEUE_THRESHOLD", queueThresholdField, null);
			row(advanced, 6, "KEY_CTI_REQUEST_TIMEOUT", ctiRequestTimeoutField, null);
			row(advanced, 7, "KEY_PROVIDER_OPEN_TIMEOUT", providerOpenTimeoutField, null);
			row(advanced, 8, "KEY_PROVIDER_RETRY_INTERVAL", providerRetryIntervalField, null);
			row(advanced, 9, "KEY_HEARTBEAT_INTERVAL", heartbeatIntervalField, null);
			row(advanced, 10, "KEY_ROUTE_SELECT_TIMEOUT", routeSelectTimeoutField, null);

			JPanel alarm = new JPanel();
			dlm = check("KEY_USE_ALARM_SERVICE", djy.getUseAlarmService());
			alarmHostField = new JTextField(djy.getAlarmServiceHostname(), 24);
			alarmPortField = field(djy.getAlarmServicePort());
			alarm.add(dlm, grid(0, 0));
			row(alarm, 1, "KEY_ALARM_HOST", alarmHostField, null);
			row(alarm, 2, "KEY_ALARM_PORT", alarmPortField, null);

			JPanel language = new JPanel();
			languageList = new JComboBox();
			foreach (string name in java.lang.String.instancehelper_split(dkg.getString("KEY_LANGUAGES"), ";"))
			{
				languageList.addItem(name);
			}
			languageList.setSelectedItem(dkg.getString("KEY_LANGUAGE"));
			languageIndex = languageList.getSelectedIndex();
			languageTftpServerField = new JTextField(djy.getLanguageTFTPServerIP(), 24);
			localeButton = button("KEY_UPDATE_LOCALE");
			row(language, 0, "KEY_LANGUAGE_CAPTION", languageList, null);
			row(language, 1, "KEY_TFTP_SERVER", languageTftpServerField, localeButton);

			JPanel security = new JPanel();
			// Index 8 is null so the loop skips it, leaving the constraint row 8 for
			// securityEnabledBox below.
			JTextField[] instance = new JTextField[]
			{
				userField = new JTextField("", 24), instanceIdField = new JTextField("", 24), authorizationCodeField = new JPasswordField("", 24),
				capfServerField = new JTextField("", 24), capfPortField = new JTextField("", 24),
				certificatePathField = new JTextField("", 24), securityTftpServerField = new JTextField("", 24), passphraseField = new JPasswordField("", 24),
				null, securityTftpPortField = new JTextField("", 24)
			};
			string[] instanceKeys = { "KEY_USER", "KEY_INSTANCE_ID", "KEY_AUTHORIZATION_CODE", "KEY_CAPF_SERVER", "KEY_CAPF_PORT", "KEY_CERTIFICATE_PATH",
				"KEY_SECURITY_TFTP_SERVER", "KEY_PASSPHRASE", null, "KEY_SECURITY_TFTP_PORT" };
			// Field i and instanceKeys[i] go together, so both arrays keep the null at the same
			// index.
			for (int i = 0; i < instance.Length; i++)
			{
				if (instance[i] != null)
				{
					row(security, i, instanceKeys[i], instance[i], null);
				}
			}
			// Both boxes start unticked; securityFieldsEdited sets them from a saved instance once
			// user and ID match one.
			securityEnabledBox = check("KEY_SECURITY_ENABLED", false);
			fipsBox = check("KEY_FIPS", false);
			security.add(securityEnabledBox, grid(1, 8));
			security.add(fipsBox, grid(1, 10));
			certificateButton = button("KEY_UPDATE_CERTIFICATE");
			deleteInstanceButton = button("KEY_DELETE_INSTANCE");
			security.add(certificateButton, grid(1, 11));
			security.add(deleteInstanceButton, grid(1, 12));
			// Disabled until securityFieldsEdited sees both a user and an instance ID.
			certificateButton.setEnabled(false);
			deleteInstanceButton.setEnabled(false);

			tabs = new JTabbedPane();
			tabKeys = new string[] { "KEY_TAB_CTI_MANAGERS", "KEY_TAB_TRACE_LEVELS", "KEY_TAB_LOG_DESTINATION", "KEY_TAB_ADVANCED", "KEY_TAB_ALARM", "KEY_TAB_LANGUAGE", "KEY_TAB_SECURITY" };
			JPanel[] pages = { cti, trace, log, advanced, alarm, language, security };
			for (int i = 0; i < pages.Length; i++)
			{
				tabs.addTab(dkg.getString(tabKeys[i]), pages[i]);
			}
			add(tabs, grid(0, 0));
			JPanel buttons = new JPanel();
			saveButton = button("KEY_SAVE");
			cancelButton = button("KEY_CANCEL");
			buttons.add(saveButton, grid(0, 0));
			buttons.add(cancelButton, grid(1, 0));
			add(buttons, grid(0, 1));
			// Runs after every caption, button and tab exists, because captions were created with
			// empty text.
			relabel();

			// Listeners are attached only after all initial values are set, so the setSelected
			// calls above reach none of them.
			FrameMouseReleaseHandler actions = new FrameMouseReleaseHandler(this);
			foreach (JButton b in new JButton[] { addButton, saveButton, cancelButton, localeButton })
			{
				b.addMouseListener(actions);
			}
			FrameMouseReleaseListener securityActions = new FrameMouseReleaseListener(this);
			certificateButton.addMouseListener(securityActions);
			deleteInstanceButton.addMouseListener(securityActions);
			serverInput.addKeyListener(new FrameKeyReleaseHandler(this));
			FrameKeyReleaseListener slotEdits = new FrameKeyReleaseListener(this);
			// One shared key listener for all ten slots, since any slot edit changes the packed
			// dkl.
			foreach (JTextField slot in slots)
			{
				slot.addKeyListener(slotEdits);
			}
			FrameKeyReleaseWatcher securityKeys = new FrameKeyReleaseWatcher(this);
			userField.addKeyListener(securityKeys);
			instanceIdField.addKeyListener(securityKeys);
			FrameItemStateListener items = new FrameItemStateListener(this);
			// These are exactly the boxes enableDependentFields reads.
			foreach (JComponent c in new JComponent[] { dlk, dll, dlm, dlo, dln, securityTraceBox })
			{
				((JCheckBox)c).addItemListener(items);
			}
			languageList.addItemListener(items);
			// Only the DEBUG box gets this listener; the other trace boxes gate nothing.
			dkk[dka].addItemListener(new DebugCheckBoxListener(this));
			// Sets the starting enabled state from the loaded values, since no listener has fired
			// yet.
			enableDependentFields();
		}

		/// <summary>
		/// Fresh constraints per call, so no two components share one object.
		/// </summary>
		private static java.awt.GridBagConstraints grid(int x, int y)
		{
			java.awt.GridBagConstraints c = new java.awt.GridBagConstraints();
			c.gridx = x;
			c.gridy = y;
			return c;
		}

		/// <summary>
		/// Every captioned component must be registered here or via button/check, or relabel never
		/// gives it text.
		/// </summary>
		private void caption(JPanel panel, int x, int y, JComponent c, string key)
		{
			captions.Add(new KeyValuePair<JComponent, string>(c, key));
			panel.add(c, grid(x, y));
		}

		/// <summary>A row of the panel: the caption, the field and (when given) a button.</summary>
		private void row(JPanel panel, int y, string key, JComponent field, JButton button)
		{
			caption(panel, 0, y, new JLabel(""), key);
			panel.add(field, grid(1, y));
			if (button != null)
			{
				panel.add(button, grid(2, y));
			}
		}

		private JButton button(string key)
		{
			JButton b = new JButton("");
			captions.Add(new KeyValuePair<JComponent, string>(b, key));
			return b;
		}

		/// <summary>
		/// Selection is set here, before any listener exists, so it triggers nothing.
		/// </summary>
		private JCheckBox check(string key, bool selected)
		{
			JCheckBox b = new JCheckBox("");
			b.setSelected(selected);
			captions.Add(new KeyValuePair<JComponent, string>(b, key));
			return b;
		}

		/// <summary>
		/// Eight columns wide, showing the integer in plain decimal.
		/// </summary>
		private static JTextField field(int value)
		{
			return new JTextField(value.ToString(), 8);
		}

		/// <summary>The ten address fields, in the order new addresses fill them.</summary>
		private JTextField[] addressFields()
		{
			return new JTextField[] { dla, dlc, dld, dle, dlf, dlg, dlh, dli, dlj, dlb };
		}

		/// <summary>The localised labels of the trace levels (dke) and debug options (dkf).</summary>
		private void loadLabels()
		{
			string[] traces = djy.getTraceNames();
			string[] debugging = djy.getDebuggingNames();
			dke = new string[traces.Length];
			dkf = new string[debugging.Length];
			for (int i = 0; i < traces.Length; i++)
			{
				dke[i] = dkg.getString("KEY_" + traces[i]);
			}
			for (int i = 0; i < debugging.Length; i++)
			{
				dkf[i] = dkg.getString("KEY_" + debugging[i]);
			}
		}

		/// <summary>The window's title, tab titles and captions in the current language.</summary>
		private void relabel()
		{
			setTitle(dkg.getString("KEY_TITLE"));
			for (int i = 0; i < tabKeys.Length; i++)
			{
				tabs.setTitleAt(i, dkg.getString(tabKeys[i]));
			}
			foreach (KeyValuePair<JComponent, string> c in captions)
			{
				if (c.Key is JLabel)
				{
					((JLabel)c.Key).setText(dkg.getString(c.Value));
				}
				else
				{
					((AbstractButton)c.Key).setText(dkg.getString(c.Value));
				}
			}
		}

		/// <summary>Fills the security trace level list in the current language, at the saved level.</summary>
		private void fillSecurityLevels()
		{
			for (int i = 0; i < 4; i++)
			{
				securityLevelList.addItem(dkg.getString("KEY_SECURITY_LEVEL_" + i));
			}
			securityLevelList.setSelectedIndex(global::System.Math.Min(3, global::System.Math.Max(0, djy.getSecurityTracelevel())));
			securityLevelList.setEnabled(securityTraceBox.isSelected());
		}

		/// <summary>After an instance is deleted, its fields (but the user) are cleared.</summary>
		private void clearInstanceFields()
		{
			foreach (JTextField f in new JTextField[] { instanceIdField, authorizationCodeField, capfServerField, capfPortField, certificatePathField, securityTftpServerField, passphraseField, securityTftpPortField })
			{
				f.setText("");
			}
			securityEnabledBox.setSelected(false);
			fipsBox.setSelected(false);
			securityFieldsEdited();
		}

		// The actions the listeners reach (the frame's own methods are private).

		/// <summary>Adds the typed address, unless it holds a character no host name or address holds.</summary>
		internal void addAddress()
		{
			foreach (char c in serverInput.getText())
			{
				if (!(c >= 'a' && c <= 'z' || c >= 'A' && c <= 'Z' || c >= '0' && c <= '9' || c == '.' || c == '-' || c == ':'))
				{
					JOptionPane.showMessageDialog(this, dkg.getString("KEY_INVALID_CHARACTER_MESSAGE"), dkg.getString("KEY_CTI_MANAGER"), JOptionPane.ERROR_MESSAGE);
					serverInput.setText("");
					return;
				}
			}
			addServerAddress();
		}

		internal void saveAll()
		{
			saveSettings();
		}

		internal void saveSecurityInstance()
		{
			saveInstanceAndUpdateCertificate();
		}

		internal void deleteSecurityInstance()
		{
			deleteInstance();
		}

		internal void updateLocale()
		{
			uploadLocale();
		}

		/// <summary>A language chosen in the list: taken at once when its file is here, else fetched first; the
		/// list goes back to the current language when the fetch fails.</summary>
		internal void languageChosen()
		{
			if (dkg.hasLanguage(getChosenLanguage()))
			{
				changeLanguage();
				return;
			}
			uploadLocale();
			if (!java.lang.String.instancehelper_equalsIgnoreCase(dkg.getString("KEY_LANGUAGE"), getChosenLanguage()))
			{
				languageList.setSelectedIndex(languageIndex);
			}
		}

		/// <summary>The LocaleUploader has fetched the chosen language's file.</summary>
		internal void languageFetched()
		{
			changeLanguage();
		}

		internal string getChosenLanguage()
		{
			// The list items are the strings split from KEY_LANGUAGES, so this gives back one of
			// those names.
			return java.lang.Object.instancehelper_toString(languageList.getSelectedItem());
		}

		internal JTPrefsLocale getLocale()
		{
			return dkg;
		}

		/// <summary>
		/// A reference comparison, so a listener shared with the check boxes can tell when the
		/// event came from the language list.
		/// </summary>
		internal bool isLanguageList(object source)
		{
			return source == languageList;
		}

		/// <summary>The debug options are enabled while DEBUG is ticked.</summary>
		internal void enableDebugOptions()
		{
			for (int j = 0; j < dki.Length; j++)
			{
				dki[j].setEnabled(dkk[dka].isSelected());
			}
		}

		/// <summary>Fields that belong to a ticked option are enabled with it.</summary>
		internal void enableDependentFields()
		{
			wakeupIntervalField.setEnabled(dlk.isSelected());
			queueThresholdField.setEnabled(dll.isSelected());
			alarmPortField.setEnabled(dlm.isSelected());
			alarmHostField.setEnabled(dlm.isSelected());
			foreach (JComponent c in new JComponent[] { traceFileSizeField, numTraceFilesField, tracePathField, traceDirectoryField, dlp, fileNameBaseField, fileNameExtensionField })
			{
				c.setEnabled(dlo.isSelected());
			}
			syslogCollectorField.setEnabled(dln.isSelected());
			syslogPortField.setEnabled(dln.isSelected());
			securityLevelList.setEnabled(securityTraceBox.isSelected());
		}

		/// <summary>An address field was edited: the list holds the fields' texts, in field order.</summary>
		internal void addressEdited()
		{
			int n = 0;
			foreach (JTextField slot in addressFields())
			{
				if (slot.getText().Length > 0)
				{
					dkl[n++] = slot.getText();
				}
			}
			serverCount = n;
			while (n < 10)
			{
				dkl[n++] = "";
			}
		}

		/// <summary>The user or instance ID was edited: the instance's buttons are enabled once both are
		/// given, and a saved instance of that user and ID fills the other fields.</summary>
		internal void securityFieldsEdited()
		{
			string user = userField.getText();
			string id = instanceIdField.getText();
			certificateButton.setEnabled(user.Length > 0 && id.Length > 0);
			deleteInstanceButton.setEnabled(user.Length > 0 && id.Length > 0);
			// With no saved user for this pair, the method returns and the other fields keep their
			// current text.
			if (djy.getSecurityPropertyForInstance(user, id, JTAPIProperties.SECURITY_USER) == null)
			{
				return;
			}
			// names[i] pairs with fields[i], so the two arrays must stay in the same order.
			string[] names = { JTAPIProperties.SECURITY_AUTHORIZATION_CODE, JTAPIProperties.SECURITY_CAPF_SERVER, JTAPIProperties.SECURITY_CAPF_PORT,
				JTAPIProperties.SECURITY_CERTIFICATE_PATH, JTAPIProperties.SECURITY_TFTP_SERVER, JTAPIProperties.SECURITY_CERT_STORE_PASSPHRASE, JTAPIProperties.SECURITY_TFTP_PORT };
			JTextField[] fields = { authorizationCodeField, capfServerField, capfPortField, certificatePathField, securityTftpServerField, passphraseField, securityTftpPortField };
			for (int i = 0; i < names.Length; i++)
			{
				fields[i].setText(djy.getSecurityPropertyForInstance(user, id, names[i]));
			}
			// C# string equality is exact, so "TRUE", any other text or a null value leaves the
			// box unticked.
			securityEnabledBox.setSelected("true" == djy.getSecurityPropertyForInstance(user, id, JTAPIProperties.SECURITY_TLS_ENABLED));
			fipsBox.setSelected("true" == djy.getSecurityPropertyForInstance(user, id, JTAPIProperties.SECURITY_FIPS));
		}
	}
}
