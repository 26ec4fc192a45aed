/*
 * Wraps a TestQuestion for list display, copying its question text and id; ToString returns that
 * text, so a list shows it.
 */
namespace MMTestCreator
{
    public class QuestionListItem
    {
        public TestQuestion MyQuestion;
        public string txt;
        public int id;
        public QuestionListItem()
        {
        }
        public QuestionListItem(TestQuestion TQ)
        {
            MyQuestion = TQ;
            txt = MyQuestion.question;
            id = MyQuestion.id;
        }
        public override string ToString() {  return txt;  }
    }
}
