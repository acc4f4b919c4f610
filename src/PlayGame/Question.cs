/*
 * Holds one image question: the sprite's name and a list of (answer text, is correct) pairs.
 * GetQuestions makes one question for each sprite in a Resources folder. The sprite's own name is
 * the correct answer and other sprite names, picked at random, are the wrong ones.
 * ChangeTheOrderOfAnswers shuffles the options, and CheckAnswer looks up a button's text among
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;

namespace Assets.Scripts.PlayGame
{
    public class Question
    {
        /// <summary>
        /// One generator per instance; the questions GetQuestions builds all draw from the instance
        /// it is called on.
        /// </summary>
        private readonly Random _random = new Random();

        public Question()
        {
            ListContent = new List<KeyValuePair<string, bool>>();
        }
        //group lai theo kiểu KeyValue, Key là content, Value là chu1`n hay sai
        public List<KeyValuePair<string, bool>> ListContent { get; set; }
        public string NameSprite { get; set; }

        public Sprite LoadSpriteFromImage(string filePath)
        {
            return Resources.Load<Sprite>(filePath);
        }
        /// <summary>
        /// Each question gets countContentQuestion options, with the correct answer first until
        /// shuffled.
        /// </summary>
        public List<Question> GetQuestions(string filePath, int countContentQuestion)
        {         
            List<string> stringsPngList = Resources.LoadAll<Sprite>(filePath)
                .Select(i => i.name)
                .ToList();
            var questions = new List<Question>();
            foreach (var namePng in stringsPngList)
            {
                var question = new Question { NameSprite = namePng };
                question.ListContent.AddRange(CreateAnswers(stringsPngList, namePng, countContentQuestion));
                questions.Add(question);
            }
            return questions;
        }

        private IEnumerable<KeyValuePair<string, bool>> CreateAnswers(IEnumerable<string> contentQuestions, string nameAnswerTrue, int contentQuestionCount)
        {
            var answerList = new List<KeyValuePair<string, bool>>
            {
                   new KeyValuePair<string, bool>(nameAnswerTrue, true)
            };
            // Keeps every sprite name except the correct one, so the correct name cannot appear as
            // a wrong option.
            List<string> stringList = contentQuestions.Where(i => i != nameAnswerTrue).ToList();

            for (var i = 0; i < contentQuestionCount - 1; i++)
            {
                // Picked names are removed, so the wrong options are distinct; with fewer than
                // countContentQuestion − 1 other names, Next(0) returns 0 and ElementAt on the
                // empty list throws.
                var index = _random.Next(stringList.Count);
                string content = stringList.ElementAt(index);
                answerList.Add(new KeyValuePair<string, bool>(content, false));
                stringList.Remove(content);
            }
            return answerList;
        }

        /// <summary>
        /// Repeatedly moves a random element from the input to the result, so the input list is
        /// left empty.
        /// </summary>
        public List<KeyValuePair<string, bool>> ChangeTheOrderOfAnswers(List<KeyValuePair<string, bool>> answerList)
        {
            var result = new List<KeyValuePair<string, bool>>();
            var random = new Random();
            while (answerList.Count != 0)
            {
                int index = random.Next(answerList.Count);
                KeyValuePair<string, bool> answer = answerList[index];
                result.Add(answer);
                answerList.Remove(answer);
            }

            return result;
        }

        public List<Sprite> LoadSpriteList(string filePath)
        {
            return Resources.LoadAll<Sprite>(filePath).ToList();
        }

        /// <summary>
        /// Returns false when no option matches the button text, since the default pair's Value is
        /// false; SingleOrDefault throws if two options share that text.
        /// </summary>
        public bool CheckAnswer(Question question, Button button)
        {
            if (question.ListContent != null)
            {
                return question.ListContent.SingleOrDefault(
                        i => i.Key == button.GetComponentInChildren<Text>().text).Value;
            }
            return false;
        }

    }
}
