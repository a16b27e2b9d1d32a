/*
 * Declares fetching all lessons, or one by id, given an auth token.
 */
namespace Gaia.Api.Services {
	public interface ILessonService {
		string GetLessons(string authToken);
		string GetLesson(string authToken, string lessonId);
	}
}
