/*
 * 지원 언어. LanguageManager가 이 값으로 언어 파일을 고른다.
 */

public enum Language {
	Korean,
	English,
	Español
}
