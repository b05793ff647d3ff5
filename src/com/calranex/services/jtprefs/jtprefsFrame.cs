/*
 * Handles the actions of a preferences window by copying values from its text fields, check boxes
 * and lists into the settings object djy, writing that object to disk and telling a local listener
 * that settings changed. saveSettings is the main path. It stores the trace and debug choices,
 * server addresses, trace-file limits and paths, then calls saveAdvancedSettings,
 * saveAlarmSettings and saveSecurityFields before saveProperties and notifyClient, and finally
 * exits the process. changeLanguage rebuilds the trace and debug check boxes for a new language,
 * keeping their selection states in dkq and dkr. deleteInstance and
 * saveInstanceAndUpdateCertificate act on the security instance fields and write the file at once.
 */
using System;

namespace com.calranex.services.jtprefs
{
	public partial class jtprefsFrame : javax.swing.JFrame
	{
		/// <summary>
		/// Adds the address typed in serverInput to the server list dkl and to the first of the ten
		/// address fields holding fewer than 7 characters. Ten entries is the limit: at 10 the
		/// input is left in place and only a message is printed.
		/// </summary>
		private void addServerAddress()
		{
			// serverCount is the number of filled slots in dkl. The check below keeps it at 10 or
			// less, so dkl[num] is always a valid slot.
			int num = serverCount;
			if (num == 10)
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Please Increment Call Manager Count = ").append(num).toString());
				return;
			}
			if (serverInput.getText() == null || java.lang.String.instancehelper_length(serverInput.getText()) > 43 || java.lang.String.instancehelper_length(serverInput.getText()) < 7)
			{
				serverInput.setText("");
				return;
			}
			int i;
			// The comparison is exact and case-sensitive; an address already among the first num
			// entries is cleared rather than added twice.
			for (i = 0; i < num; i++)
			{
				if (java.lang.String.instancehelper_equals(dkl[i], (object)serverInput.getText()))
				{
					serverInput.setText("");
					return;
				}
			}
			// The loop either returns or ends with i equal to num, so this branch always runs and
			// the new address goes into slot dkl[num].
			if (i == num)
			{
				dkl[i] = serverInput.getText();
				// dlb is listed last, so it is filled only after the other nine fields.
				javax.swing.JTextField[] addressFields = new javax.swing.JTextField[] { dla, dlc, dld, dle, dlf, dlg, dlh, dli, dlj, dlb };
				bool placed = false;
				foreach (javax.swing.JTextField addressField in addressFields)
				{
					if (java.lang.String.instancehelper_length(addressField.getText()) < 7)
					{
						addressField.setText(dkl[i]);
						addressField.setEnabled(true);
						placed = true;
						break;
					}
				}
				// When no field is free, the address is still stored in dkl and counted; only its
				// display is missing.
				if (!placed)
				{
					java.lang.System.@out.println("No Space to Put CM IP");
				}
				serverCount++;
			}
			serverInput.setText("");
		}

		/// <summary>
		/// Any exception that maps to java.lang.Exception, such as a NumberFormatException from a
		/// non-numeric field, is caught, printed and shown in an error dialog, leaving the window
		/// open. Values already set on djy before the failure stay set, but this call does not
		/// write them to disk.
		/// </summary>
		private void saveSettings()
		{
			try
			{
				// dkm and dkk are parallel arrays, as are dkn and dki, so name i is paired with
				// check box i.
				for (int i = 0; i < dkm.Length; i++)
				{
					djy.setTraceValue(dkm[i], dkk[i].isSelected());
				}
				for (int i = 0; i < dkn.Length; i++)
				{
					djy.setDebuggingValue(dkn[i], dki[i].isSelected());
				}
				// All 10 slots are checked regardless of serverCount. Entries shorter than 7
				// characters are blanked before the array goes to setServices.
				for (int i = 0; i < 10; i++)
				{
					if (java.lang.String.instancehelper_length(dkl[i]) < 7)
					{
						dkl[i] = "";
					}
				}
				djy.setServices(dkl);
				djy.setUseJavaConsoleTrace(dlq.isSelected());
				djy.setUseFileTrace(dlo.isSelected());
				// The field is read in megabytes and converted to bytes: "5" becomes 5 * 1024 *
				// 1024 = 5242880.
				djy.setTraceFileSize(java.lang.Integer.parseInt(traceFileSizeField.getText(), 10) * 1024 * 1024);
				// The count is clamped to the range 2 to 1000: "5000" stores 1000, "0" stores 2
				// and "50" stores 50.
				if (java.lang.Integer.parseInt(numTraceFilesField.getText(), 10) > 1000)
				{
					djy.setNumTraceFiles(1000);
				}
				else if (java.lang.Integer.parseInt(numTraceFilesField.getText(), 10) < 2)
				{
					djy.setNumTraceFiles(2);
				}
				else
				{
					djy.setNumTraceFiles(java.lang.Integer.parseInt(numTraceFilesField.getText(), 10));
				}
				// On Windows, any of these characters in the four path fields aborts the save with
				// a dialog before the paths are stored. On Linux only a backslash is rejected, and
				// other systems get no check. Setters already called above stay applied to djy,
				// but nothing is written and the process keeps running.
				string[] invalidCharacters = new string[] { "/", "*", "?", "<", ">", "|", "\"", ":" };
				string message = dkg.getString("KEY_INVALID_CHARACTER_MESSAGE");
				string caption = dkg.getString("KEY_LOG_FILE_DESTINATION_CAPTION");
				java.lang.StringBuffer osName = new java.lang.StringBuffer();
				java.util.Properties properties = java.lang.System.getProperties();
				osName.append(properties.getProperty("os.name"));
				if (java.lang.String.instancehelper_indexOf(osName.toString(), "Windows") != -1)
				{
					for (int i = 0; i < invalidCharacters.Length; i++)
					{
						if (java.lang.String.instancehelper_indexOf(tracePathField.getText(), invalidCharacters[i]) != -1
							|| java.lang.String.instancehelper_indexOf(traceDirectoryField.getText(), invalidCharacters[i]) != -1
							|| java.lang.String.instancehelper_indexOf(fileNameBaseField.getText(), invalidCharacters[i]) != -1
							|| java.lang.String.instancehelper_indexOf(fileNameExtensionField.getText(), invalidCharacters[i]) != -1)
						{
							javax.swing.JOptionPane.showMessageDialog(null, message, caption, javax.swing.JOptionPane.ERROR_MESSAGE);
							return;
						}
					}
				}
				else if (java.lang.String.instancehelper_indexOf(osName.toString(), "Linux") != -1)
				{
					if (java.lang.String.instancehelper_indexOf(tracePathField.getText(), "\\") != -1
						|| java.lang.String.instancehelper_indexOf(traceDirectoryField.getText(), "\\") != -1
						|| java.lang.String.instancehelper_indexOf(fileNameBaseField.getText(), "\\") != -1
						|| java.lang.String.instancehelper_indexOf(fileNameExtensionField.getText(), "\\") != -1)
					{
						javax.swing.JOptionPane.showMessageDialog(null, message, caption, javax.swing.JOptionPane.ERROR_MESSAGE);
						return;
					}
				}
				djy.setUseSameDir(dlp.isSelected());
				djy.setTracePath(tracePathField.getText());
				djy.setTraceDirectory(traceDirectoryField.getText());
				djy.setFileNameBase(fileNameBaseField.getText());
				djy.setFileNameExtension(fileNameExtensionField.getText());
				djy.setUseSyslog(dln.isSelected());
				djy.setSyslogCollector(syslogCollectorField.getText());
				djy.setSyslogCollectorUDPPort(syslogPortField.getText());
				djy.setJtapiPostConditionTimeout(java.lang.Integer.parseInt(postConditionTimeoutField.getText()));
				djy.setUseProgressAsDisconnectedCauses(progressCausesField.getText());
				djy.setLanguageTFTPServerIP(languageTftpServerField.getText());
				saveAdvancedSettings();
				saveAlarmSettings();
				saveSecurityFields();
				// Stores the port value djy already holds; notifyClient reads it again from djy.
				djy.setJTAPINotificationPort(djy.getJTAPINotificationPort());
				// saveProperties runs again after addServerAddress, which takes any address still
				// typed in serverInput.
				saveProperties();
				addServerAddress();
				saveProperties();
				notifyClient();
				// The process ends only after a complete save. Every failure path either returns
				// or lands in the catch block and keeps the window open.
				java.lang.System.exit(0);
			}
			catch (System.Exception ex)
			{
				// MapException converts the .NET exception to its Java form. Anything that does
				// not map to java.lang.Exception is rethrown unchanged instead of being shown in
				// the dialog.
				java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				java.lang.System.@out.println(new java.lang.StringBuffer().append("caught exception ").append(exception.toString()).toString());
				string message = dkg.getString("KEY_ERROR_DATA");
				string caption = dkg.getString("KEY_WARNING");
				javax.swing.JOptionPane.showMessageDialog(null, message, caption, javax.swing.JOptionPane.ERROR_MESSAGE);
			}
		}

		/// <summary>
		/// Does nothing when the selected item equals the current KEY_LANGUAGE text, ignoring case.
		/// </summary>
		private void changeLanguage()
		{
			string @string = dkg.getString("KEY_LANGUAGE");
			if (!java.lang.String.instancehelper_equalsIgnoreCase(@string, java.lang.Object.instancehelper_toString(languageList.getSelectedItem())))
			{
				// Selection states are copied into dkq and dkr before the boxes are removed from
				// dmf and dmg, because new boxes replace them below.
				for (int i = 0; i < dkm.Length; i++)
				{
					dkq[i] = dkk[i].isSelected();
					dmf.remove(dkk[i]);
					dkm[i] = "";
				}
				for (int i = 0; i < dkn.Length; i++)
				{
					dkr[i] = dki[i].isSelected();
					dmg.remove(dki[i]);
					dkn[i] = "";
				}
				string text = java.lang.Object.instancehelper_toString(languageList.getSelectedItem());
				languageIndex = languageList.getSelectedIndex();
				dkg.setLanguage(text);
				dkg.save();
				loadLabels();
				relabel();
				dkm = djy.getTraceNames();
				// New boxes take their labels from dke and dkf and their states from dkq and dkr
				// by index, so a box keeps its state only if positions match between languages.
				for (int i = 0; i < dkm.Length; i++)
				{
					dkj.gridy = i;
					dkk[i] = new javax.swing.JCheckBox(dke[i]);
					dkk[i].setSelected(dkq[i]);
					// Color(-1) has all RGB bits set, which gives white.
					dkk[i].setBackground(new java.awt.Color(-1));
					dmf.add(dkk[i], dkj);
					// The debug entry is found by its label matching the localized KEY_DEBUG text.
					// Its index goes into dka, and each debug sub-box is enabled only if that
					// entry was selected.
					if (java.lang.String.instancehelper_equals(dke[i], (object)dkg.getString("KEY_DEBUG")))
					{
						dka = i;
						dkn = djy.getDebuggingNames();
						dki = new javax.swing.JCheckBox[dkn.Length];
						dkk[dka].setSelected(dkq[i]);
						for (int j = 0; j < dkn.Length; j++)
						{
							dkh.gridy = j;
							dki[j] = new javax.swing.JCheckBox(dkf[j]);
							dki[j].setBackground(new java.awt.Color(-1));
							dki[j].setEnabled(dkq[dka]);
							dki[j].setSelected(dkr[j]);
							dmg.add(dki[j], dkh);
						}
					}
				}
				// If no label matched, dka keeps its earlier value and the listener goes on that
				// index.
				dkk[dka].addItemListener(new DebugCheckBoxListener(this));
				// The list is emptied first so fillSecurityLevels starts from an empty list.
				securityLevelList.removeAllItems();
				fillSecurityLevels();
			}
		}

		/// <summary>
		/// A non-numeric field throws NumberFormatException, which propagates to the catch block in
		/// saveSettings. A value of -1 skips that setting. Otherwise each value is set, read back
		/// from djy and set again, so djy ends up holding its own stored form.
		/// </summary>
		private void saveAdvancedSettings()
		{
			bool flag = dlk.isSelected();
			djy.setPeriodicWakeupEnabled(flag);
			int num;
			// The wakeup interval, and below it the queue threshold, are read only when their
			// check boxes are selected.
			if (flag)
			{
				num = java.lang.Integer.parseInt(wakeupIntervalField.getText());
				if (num != -1)
				{
					djy.setPeriodicWakeupInterval(num);
					num = djy.getPeriodicWakeupInterval();
					djy.setPeriodicWakeupInterval(num);
				}
			}
			flag = dll.isSelected();
			djy.setQueueStatsEnabled(flag);
			if (flag)
			{
				num = java.lang.Integer.parseInt(queueThresholdField.getText(), 10);
				if (num != -1)
				{
					djy.setQueueSizeThreshold(num);
					num = djy.getQueueSizeThreshold();
					djy.setQueueSizeThreshold(num);
				}
			}
			num = java.lang.Integer.parseInt(ctiRequestTimeoutField.getText());
			if (num != -1)
			{
				djy.setCtiRequestTimeout(num);
				num = djy.getCtiRequestTimeout();
				djy.setCtiRequestTimeout(num);
			}
			num = java.lang.Integer.parseInt(providerOpenTimeoutField.getText());
			if (num != -1)
			{
				djy.setProviderOpenRequestTimeout(num);
				num = djy.getProviderOpenRequestTimeout();
				djy.setProviderOpenRequestTimeout(num);
			}
			num = java.lang.Integer.parseInt(providerRetryIntervalField.getText());
			if (num != -1)
			{
				djy.setProviderRetryInterval(num);
				num = djy.getProviderRetryInterval();
				djy.setProviderRetryInterval(num);
			}
			num = java.lang.Integer.parseInt(heartbeatIntervalField.getText());
			if (num != -1)
			{
				djy.setDesiredServerHeartbeatInterval(num);
				num = djy.getDesiredServerHeartbeatInterval();
				djy.setDesiredServerHeartbeatInterval(num);
			}
			num = java.lang.Integer.parseInt(routeSelectTimeoutField.getText());
			if (num != -1)
			{
				djy.setRouteSelectTimeout(num);
				num = djy.getRouteSelectTimeout();
				djy.setRouteSelectTimeout(num);
			}
		}

		private void saveAlarmSettings()
		{
			bool flag = dlm.isSelected();
			djy.setUseAlarmService(flag);
			// The port and host are stored only while the alarm box is selected. The host is
			// written a second time only if djy returns a non-null value.
			if (flag)
			{
				int num = java.lang.Integer.parseInt(alarmPortField.getText());
				if (num != -1)
				{
					djy.setAlarmServicePort(num);
					num = djy.getAlarmServicePort();
					djy.setAlarmServicePort(num);
				}
				string text = alarmHostField.getText();
				djy.setAlarmServiceHostname(text);
				text = djy.getAlarmServiceHostname();
				if (text != null)
				{
					djy.setAlarmServiceHostname(text);
				}
			}
		}

		private void saveSecurityFields()
		{
			djy.setSecurityTraceEnable(securityTraceBox.isSelected());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("saving security enabled setting setting=").append(securityTraceBox.isSelected()).toString());
			// JComboBox returns -1 here when nothing is selected, and that -1 is stored as the
			// level.
			djy.setSecurityTracelevel(securityLevelList.getSelectedIndex());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("saving security enabled setting value=").append(securityLevelList.getSelectedIndex()).toString());
			bool tlsEnabled = securityEnabledBox.isSelected();
			string user = userField.getText();
			string instanceID = instanceIdField.getText();
			string authorizationCode = authorizationCodeField.getText();
			string capfServer = capfServerField.getText();
			string certificatePath = certificatePathField.getText();
			string passphrase = passphraseField.getText();
			string tftpPort = securityTftpPortField.getText();
			string tftpServer = securityTftpServerField.getText();
			string capfPort = capfPortField.getText();
			bool fips = fipsBox.isSelected();
			// The argument order differs from the read order: capfPort comes fifth, tftpServer
			// comes before passphrase, and tlsEnabled and tftpPort follow them.
			djy.setSecurityPropertyForInstance(user, instanceID, authorizationCode, capfServer, capfPort, certificatePath, tftpServer, passphrase, tlsEnabled, tftpPort, fips);
		}

		/// <summary>
		/// On Windows djz is used as is, and on Linux or SunOS it is prefixed with "/". On any
		/// other system nothing is saved and nothing is printed.
		/// </summary>
		private void saveProperties()
		{
			java.lang.StringBuffer osName = new java.lang.StringBuffer();
			java.util.Properties properties = java.lang.System.getProperties();
			osName.append(properties.getProperty("os.name"));
			if (java.lang.String.instancehelper_indexOf(osName.toString(), "Windows") != -1)
			{
				djy.save(djz);
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Properties Saved in ").append(djz).toString());
			}
			else if (java.lang.String.instancehelper_indexOf(osName.toString(), "Linux") != -1 || java.lang.String.instancehelper_indexOf(osName.toString(), "SunOS") != -1)
			{
				djy.save(new java.lang.StringBuffer().append("/").append(djz).toString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Properties Saved in /").append(djz).toString());
			}
		}

		private void notifyClient()
		{
			int jTAPINotificationPort = djy.getJTAPINotificationPort();
			java.net.Socket socket = null;
			java.io.OutputStream outputStream = null;
			// A port of zero or less means no notification is sent.
			if (jTAPINotificationPort <= 0)
			{
				return;
			}
			try
			{
				socket = new java.net.Socket("localhost", jTAPINotificationPort);
				outputStream = socket.getOutputStream();
				// Sends the six bytes of "jtpref" in the platform default charset. A failed
				// connection is printed and not rethrown, so saveSettings still goes on to exit.
				outputStream.write(java.lang.String.instancehelper_getBytes("jtpref"));
				outputStream.flush();
			}
			catch (System.Exception ex)
			{
				java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(ex, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
				if (exception == null)
				{
					throw;
				}
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Unable to contact JTAPI exception occured:").append(exception).toString());
			}
			finally
			{
				// The socket is closed before its stream, and a failure while closing is only
				// printed.
				try
				{
					if (socket != null)
					{
						socket.close();
					}
					if (outputStream != null)
					{
						outputStream.close();
					}
				}
				catch (System.Exception closeError)
				{
					java.lang.Exception exception = IKVM.Runtime.ByteCodeHelper.MapException<java.lang.Exception>(closeError, IKVM.Runtime.ByteCodeHelper.MapFlags.None);
					if (exception == null)
					{
						throw;
					}
					java.lang.System.@out.println(new java.lang.StringBuffer().append("Exception occured during closing socket:").append(exception).toString());
				}
			}
		}

		private void uploadLocale()
		{
			// Uses the TFTP address stored in djy, not the current text of
			// languageTftpServerField, so an unsaved edit in that field is ignored.
			new LocaleUploader(this, djy.getLanguageTFTPServerIP(), this).tryUploadingLocale(true, true);
		}

		private void deleteInstance()
		{
			string user = userField.getText();
			string instanceID = instanceIdField.getText();
			string certificatePath = certificatePathField.getText();
			string passphrase = passphraseField.getText();
			// Identifies the instance by user, instance ID, certificate path and passphrase, then
			// writes the file at once and clears the fields.
			djy.deleteSecurityPropertyForInstance(user, instanceID, certificatePath, passphrase);
			saveProperties();
			clearInstanceFields();
		}

		private void saveInstanceAndUpdateCertificate()
		{
			// The security fields are stored and saved before updateCertificate runs with the first
			// two field values.
			saveSecurityFields();
			saveProperties();
			string user = userField.getText();
			string instanceID = instanceIdField.getText();
			updateCertificate(user, instanceID);
		}
	}
}
