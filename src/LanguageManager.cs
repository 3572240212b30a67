using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/*
 * 언어 파일 관리.
 * Languages 폴더의 언어 파일(UTF-8, 한 줄에 "Key=Text")을 읽고, 마지막으로 읽은 파일의 텍스트를 돌려준다.
 */

public static class LanguageManager {
	private static Dictionary<string, string> _texts = new Dictionary<string, string>();

	// 해당 언어의 파일을 읽는다. 이전에 읽은 텍스트는 버린다.
	public static void LoadLanguageFile(Language language) {
		string fileName = "English.txt";
		switch (language) {
		case Language.Korean:
			fileName = "Korean.txt";
			break;
		case Language.Español:
			fileName = "Spanish.txt";
			break;
		}

		_texts = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Languages", fileName))) {
			// 첫 '='까지가 키, 나머지가 텍스트. 텍스트 끝의 공백은 그대로 둔다 (예: "min ").
			int index = line.IndexOf('=');
			if (index > 0)
				_texts[line.Substring(0, index)] = line.Substring(index + 1);
		}
	}

	// 키의 텍스트. 없는 키는 키 그대로 돌려준다.
	public static string GetText(string key) {
		string text;
		return _texts.TryGetValue(key, out text) ? text : key;
	}
}
