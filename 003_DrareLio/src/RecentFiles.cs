/*
 * Keeps the nine most recent paths, newest at index 0, with empty strings in unused slots. Add
 * moves a path already in the list, matched case-insensitively, to the front instead of
 * duplicating it.
 */
using System;

namespace DrareLio{

	public class RecentFiles{

		public string[] files;

		public RecentFiles(){
			files = new string[9];
			for(int i=0;i<9;i++){
				files[i] = "";
			}
		}

		public void Add(string value){
			int start = 8;
			for(int i=0; i < 9; i++){
				if(files[i].ToLower() == value.ToLower()){
					start = i;
					break;
				}
			}
			for(int i=start; i > 0; i--){
				files[i] = files[i-1];
			}
			files[0] = value;
		}
		
		public string File(int index){
			return files[index];
		}
		
		public string NameOnly(int index){
			string file = files[index];
			int start = file.LastIndexOf('\\') + 1;
			return file.Substring(start, file.Length - start);
		}
	}
}
