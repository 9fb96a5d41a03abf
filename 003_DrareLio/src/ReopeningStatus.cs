/*
 * Saves and restores a selected video's index, file name and report action as XML at a fixed path.
 * Save removes the old file first and shows any failure in a message box. Load returns null when
 * the file is missing or can't be read.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace DrareLio{

	public class ReopeningStatus{
		
		// Selected video index in the VideoList
		public int selectedVideoIndex;
		
		// selected file name
		public string selectedVideoFile;
		
		// report action
		public CustomConstants.ReportAction reportAction;
		
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to rebuild the object in Load.
		/// </summary>
		public ReopeningStatus(){
		}
		
		public ReopeningStatus(int index, string file, CustomConstants.ReportAction action){
			selectedVideoIndex = index;
			selectedVideoFile = file;
			reportAction = action;
		}
		
		public void Save(){
			try{
				File.Delete(CustomConstants.reportFileName);
				XmlSerializer s = new XmlSerializer(typeof(ReopeningStatus));
				using(TextWriter w = new StreamWriter(CustomConstants.reportFileName)){
					s.Serialize(w, this);
				}
			}catch(Exception ex){
				MessageBox.Show(ex.Message);
			}
		}
		
		public static ReopeningStatus Load(){
			try{
				XmlSerializer s = new XmlSerializer(typeof(ReopeningStatus));
				using(TextReader r = new StreamReader(CustomConstants.reportFileName)){
					return (ReopeningStatus)s.Deserialize(r);
				}
			}catch(Exception){
				return null;
			}
		}
	}

}
