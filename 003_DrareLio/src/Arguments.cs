/*
 * Stores a list of file paths as XML at a fixed path. Save writes it when it holds two or more
 * entries, and Load reads it back, returning null when the file is missing or can't be parsed.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace DrareLio{

	public class Arguments{
		
		public string[] files = null;
		
		public Arguments(){
		}

		public Arguments(int count){
			files = new string[count];
			for(int i=0;i<count;i++){
				files[i] = "";
			}
		}
		
		public void Save(){
			// With one entry or none the file is removed instead, so the next Load returns null.
			if(files.GetLength(0)<=1){
				File.Delete(CustomConstants.argsFileName);
				return;
			}
			try{
				XmlSerializer s = new XmlSerializer(typeof(Arguments));
				using(TextWriter w = new StreamWriter(CustomConstants.argsFileName)){
					s.Serialize(w, this);
				}
			}catch(Exception ex){
				MessageBox.Show(ex.Message);
			}
		}
		
		public static Arguments Load(){
			try{
				XmlSerializer s = new XmlSerializer(typeof(Arguments));
				using(TextReader r = new StreamReader(CustomConstants.argsFileName)){
					return (Arguments)s.Deserialize(r);
				}
			}catch(Exception){
				return null;
			}
		}
	}

}
