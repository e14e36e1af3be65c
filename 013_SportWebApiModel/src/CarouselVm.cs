/*
 * Holds the articles shown in a carousel, with the slide duration and the article count.
 */
using System.Collections.Generic;

namespace Sport.WebApi.Model
{
    public class CarouselVm
    {
        public List<ArticleVm> Articles{get; set;}
        public int SlideDuration {get;set;}
        public int NumOfArticles {get;set;}

        public CarouselVm(){
            Articles = new List<ArticleVm>();
        }

        public CarouselVm(int slideDuration, int numOfArticles){
            SlideDuration = slideDuration;
            NumOfArticles = numOfArticles;
            // numOfArticles only sets the capacity, so the list starts empty. A negative value
            // makes the List constructor throw.
            Articles = new List<ArticleVm>(numOfArticles);
        }
    }
}
